/*
 * Data holder for one band's name, order and visibility, which XmlSerializer writes and reads as
 * the name, order and visible attributes of the element.
 */
using System;

namespace it.Soldevia.FX.Windows.Forms
{
    public class NaviBandSetting
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public NaviBandSetting()
        {
        }

        #region Varibili

        private String fName;
        private Int32 fOrder;
        private Boolean fVisible;

        #endregion

        #region Proprietà

        [System.Xml.Serialization.XmlAttribute("name")]
        public String Name
        {
            get { return fName; }
            set { fName = value; }
        }

        [System.Xml.Serialization.XmlAttribute("order")]
        public Int32 Order
        {
            get { return fOrder; }
            set { fOrder = value; }
        }

        [System.Xml.Serialization.XmlAttribute("visible")]
        public Boolean Visible
        {
            get { return fVisible; }
            set { fVisible = value; }
        }

        #endregion

    }
}
