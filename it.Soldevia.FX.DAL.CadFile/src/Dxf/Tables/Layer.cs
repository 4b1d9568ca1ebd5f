/*
 * A named layer with its ACI colour, 7 until a LAYER record sets it. DxfDocument.GetLayer keeps
 * one instance per name, matched ignoring case, and entities refer to that instance. ToString
 * gives the name.
 */
namespace it.Soldevia.FX.DAL.CadFile.Dxf.Tables
{
    /// <summary>
    /// A layer of the drawing's LAYER table.
    /// </summary>
    public class Layer
    {
        private string mName;
        private AciColor mColor;

        public Layer(string name)
        {
            mName = name;
            mColor = new AciColor(7);
        }

        public string Name
        {
            get { return mName; }
        }

        public AciColor Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
