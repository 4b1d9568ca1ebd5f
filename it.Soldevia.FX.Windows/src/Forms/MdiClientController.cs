using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Gives access to the MdiClient of an MDI form (the area that holds the child windows).
    /// </summary>
    [ToolboxItem(true)]
    public class MdiClientController : Component
    {
        private Form mParentForm;
        private MdiClient mMdiClient;

        public MdiClientController()
        {
        }

        public MdiClientController(Form parentForm)
        {
            ParentForm = parentForm;
        }

        [Browsable(false)]
        public Form ParentForm
        {
            get { return mParentForm; }
            set
            {
                if (mParentForm != null) mParentForm.HandleCreated -= new EventHandler(ParentForm_HandleCreated);
                mParentForm = value;
                mMdiClient = null;
                if (mParentForm == null) return;
                mParentForm.HandleCreated += new EventHandler(ParentForm_HandleCreated);
                FindMdiClient();
            }
        }

        /// <summary>
        /// The MdiClient of ParentForm; null until the form is an MDI container.
        /// </summary>
        [Browsable(false)]
        public MdiClient MdiClient
        {
            get
            {
                if (mMdiClient == null || mMdiClient.IsDisposed) FindMdiClient();
                return mMdiClient;
            }
        }

        void ParentForm_HandleCreated(object sender, EventArgs e)
        {
            FindMdiClient();
        }

        private void FindMdiClient()
        {
            mMdiClient = null;
            if (mParentForm == null) return;
            foreach (Control c in mParentForm.Controls)
            {
                if (c is MdiClient)
                {
                    mMdiClient = (MdiClient)c;
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ParentForm = null;
            base.Dispose(disposing);
        }
    }
}
