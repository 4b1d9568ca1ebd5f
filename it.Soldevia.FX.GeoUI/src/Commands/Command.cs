/*
 * Defines the abstract base for interactive commands on a map view. Subclasses receive mouse and
 * key messages, and they draw through the shared renderer and item fields. Each command belongs to
 * a CommandStack parent, and it reaches the GeoView through that parent. Suspend and Resume switch
 * the active flag and the toolbar. Ending a command, either normally or through Stop, hides the
 * toolbar and then raises CommandEnd.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public abstract class Command
    {
        protected Cursor _cursor = Cursors.Default;
        protected Cursor _cursorOld = Cursors.Default;
        protected RendererElement _item;
        protected IRenderer _renderer;

        /// <summary>
        /// Subclasses check this flag at the top of their handlers and ignore input while it is
        /// false.
        /// </summary>
        protected bool _active = true;
        protected bool _executing = false;
        protected bool _showToolbar = false;
        protected bool _cancelled = false;

        /// <summary>
        /// The GeoView property reads through this field, so Parent must be set before GeoView is
        /// used.
        /// </summary>
        protected CommandStack _parent;

        #region "Events"

        public event EndCommandEventHandler CommandEnd;

        #endregion
        #region "Public Propeties"

        public abstract CommandClass Class { get; }
        public RendererElement CommandItem { get { return _item; } set { _item = value; } }
        public Cursor Cursor { get { return _cursor; } set { _cursor = value; } }
        public Cursor OldCursor { get { return _cursorOld; } set { _cursorOld = value; } }
        public CommandStack Parent { get { return _parent; } set { _parent = value; } }
        public virtual IRenderer Renderer { get { return _renderer; } set { _renderer = value; } }
        public virtual bool ShowToolbar{get {return _showToolbar;}
            set{_showToolbar = value;}
        }
        public bool IsActive { get { return _active; } }
        public bool Executing { get { return _executing; } }
        public virtual bool Floating { get { return false; } }
        public virtual bool Cancelled { get { return _cancelled; } }
        /// <summary>
        /// The setter discards its value, so this stays true unless a subclass overrides it.
        /// </summary>
        public virtual bool RemoveOnEnd { get { return true; } set { } }
        public GeoView GeoView { get { return _parent.GeoView; } }

        #endregion
        #region "Public Method"

        public virtual void Suspend() 
        {
            _active = false;
            ShowToolbar = false;
        }

        public virtual void Resume() 
        {
            _active = true;
            // The toolbar is restored from the stack-wide CommandStack.ShowToolbar setting, not
            // from the value it had before Suspend.
            ShowToolbar = CommandStack.ShowToolbar;
        }

        /// <summary>
        /// The cancelled flag is set before CommandEnd is raised, so listeners can tell an abort
        /// from a normal finish.
        /// </summary>
        public virtual void Stop() { _cancelled = true; OnCommandEnd(); }

        public virtual void Process(object sender){}

        protected void OnCommandEnd()
        {
            // The toolbar is hidden before listeners run, so any handler already sees it off.
            ShowToolbar = false;
            if (CommandEnd != null) CommandEnd(this, new EventArgs());
        }

        public virtual void AddPoint(Coordinate point) { }
        public virtual void OnGeoViewAfterDrawView(object sender, PaintEventArgs e){}

        #endregion
        #region "Public way messages"

        public abstract void OnMouseMove(object sender, MouseEventArgs e);
        public abstract void OnMouseUp(object sender, MouseEventArgs e);
        public abstract void OnMouseDown(object sender, MouseEventArgs e);
        public abstract void OnMouseWheel(object sender, MouseEventArgs e);
        public abstract void OnKeyPress(object sender, KeyPressEventArgs e);

        #endregion
    }
}
