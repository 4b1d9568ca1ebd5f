using System;

namespace it.Soldevia.FX.GPS
{
    /// <summary>
    /// Interprete che restituisce ogni riga ricevuta così com'è (prova manuale di una porta).
    /// </summary>
    public class GenericLineInterpreter : Interpreter
    {
        public event EventHandler<StringEventArgs> StringLineReceived;

        protected override bool OnLineReceived(string line)
        {
            if (StringLineReceived != null)
                StringLineReceived(this, new StringEventArgs(line));
            return true;
        }
    }

    public sealed class StringEventArgs : EventArgs
    {
        private readonly string _Value;

        public StringEventArgs(string value)
        {
            _Value = value;
        }

        public string Value
        {
            get { return _Value; }
        }
    }
}
