using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using System.Collections;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// Stack di comandi
    /// </summary>
    public sealed class CommandStack : IEnumerable<Command>
    {
        private List<Command> commands;
        private Form mOwner;
        private Point mToolbarStartPoint;
        /// <summary>
        /// Copied into each command when it is pushed, so changing it affects only commands pushed
        /// afterwards.
        /// </summary>
        public static Boolean ShowToolbar = true;
        private GeoView mGeoView;

        #region Constructor

        public CommandStack(Form owner, it.Soldevia.FX.GeoUI.Controls.GeoView geoview)
        {
            commands = new List<Command>();
            mOwner = owner;
            mGeoView = geoview;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Restituisce il riferimento al proprietario dello stack di comandi
        /// </summary>
        public Form Owner
        {
            get
            {
                return mOwner;
            }
        }

        /// <summary>
        /// Restituisce o imposta il punto iniziale dalla quale l'utente ha richiesto la visualizzazione della toolbar
        /// </summary>
        public Point ToolbarStartPoint
        {
            get
            {
                return mToolbarStartPoint;
            }
            set
            {
                mToolbarStartPoint = value;
            }
        }

        public GeoView GeoView
        {
            get
            {
                return mGeoView;
            }
        }

        /// <summary>
        /// Restituisce il comando i-esimo appartenente allo stack
        /// </summary>
        public Command this[int i]
        {
            get
            {
                // Negative indices are not checked here; the list indexer throws the same
                // exception type for them.
                if (i < commands.Count)
                    return commands[i];
                else
                    throw new ArgumentOutOfRangeException("i", "Index out of range");
            }
        }

        /// <summary>
        /// Restituisce il numero di comandi contenuti nello stack corrente
        /// </summary>
        public int Count
        {
            get
            {
                return commands.Count;
            }
        }
        #endregion

        #region Stack methods

        /// <summary>
        /// Inserisce il comando richiede
        /// </summary>
        /// <param name="item">Comando da inserire nello stack</param>
        public void Push(Command item) {
            // Only the first non-floating command of the exact same runtime type is stopped; it is
            // not removed from the list here.
            int n = 0;
            int toRemove = -1;
            foreach (Command c in commands) {
                if (c.GetType() == item.GetType() && (! c.Floating)) {
                    toRemove = n;
                    break;
                }
                n++;
            }
            if (toRemove != -1) {
                commands[toRemove].Stop();
            }
            commands.Add(item);
            item.Parent = this;
            item.ShowToolbar = ShowToolbar;
            item.CommandEnd += OnCommandEnd;
            // A Snap command leaves the others running; any other class suspends every command
            // below it, Snap ones included.
            if (item.Class != CommandClass.Snap) {
                for (int i = 0; i < commands.Count - 1; i++) {
                    commands[i].Suspend();
                }
            }
        }

        /// <summary>
        /// Rimuove l'ultimo comando elencato
        /// </summary>
        /// <returns></returns>
        public Command Pop()
        {
            // An empty stack gives null instead of throwing.
            if (commands.Count == 0)
                return null;
            else
            {
                Command result = commands[commands.Count - 1];
                commands.Remove(result);
                return result;
            }
        }

        /// <summary>
        /// Restituisce l'ultimo comando attivo
        /// </summary>
        /// <returns></returns>
        public Command Peek()
        {
            if (commands.Count == 0)
                return null;
            else
            {
                Command result = commands[commands.Count - 1];
                return result;
            }
        }

        /// <summary>
        /// Restituisce un array di comandi che corrispondono alla classe protoClass richiesta.
        /// </summary>
        /// <param name="protoClass">Classe di comandi richiesta</param>
        /// <returns></returns>
        public Command[] Peek(CommandClass protoClass)
        {
            List<Command> result = new List<Command>();
            // Walks from the top, so the most recently pushed match comes first.
            for (Int32 i = commands.Count - 1; i >= 0; i--)
            {
                if (commands[i].Class == protoClass)
                    result.Add(commands[i]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Esegue tutti i comandi presenti nello stack corrente
        /// </summary>
        /// <param name="sender"></param>
        public void Process(Object sender)
        {
            // Runs from the most recent command down to the oldest.
            for (Int32 i = commands.Count - 1; i >= 0; i--)
            {
                commands[i].Process(sender);
            }
        }

        /// <summary>
        /// Gestisce gli eventi di conclusione dei comandi
        /// </summary>
        private void OnCommandEnd(Command command, EventArgs e)
        {
            // Commands that end any other way stay in the stack.
            if (command.Cancelled || command.RemoveOnEnd) {
                commands.Remove(command);
                // Besides the ended command, the first remaining command of the same runtime type
                // is also removed, floating or not.
                int n = 0;
                foreach (Command c in commands) {
                    if (c.GetType() == command.GetType()) {
                        commands.RemoveAt(n);
                        break;
                    }
                    n++;
                }
                // Detached so the stack no longer reacts to this command's end events.
                command.CommandEnd -= OnCommandEnd;
                // Only the topmost non-Snap command is resumed.
                for (int i = commands.Count - 1; i >= 0; i--) {
                    if (commands[i].Class != CommandClass.Snap) {
                        commands[i].Resume();
                        break;
                    }
                }
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator<Command> GetEnumerator()
        {
            // Reads by index, so unlike the non-generic enumerator it does not throw if the stack
            // changes during iteration.
            for (int i = 0; i < commands.Count; i++)
            {
                yield return commands[i];
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return commands.GetEnumerator();
        }

        #endregion
    }
}
