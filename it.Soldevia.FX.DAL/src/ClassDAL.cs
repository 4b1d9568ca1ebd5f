/*
 * Two plain data holders that produce HTML fragments. ClassDAL pairs a DBTableAttribute with a
 * class name, a full name and a Type, and its ToHtml returns only the opening tag of a
 * fixed-height table. ErrorDAL carries a message plus the table, field, class and property it
 * concerns. Its ToHtml renders one red paragraph whose trailing detail depends on which of those
 * names are set.
 */
using System;

namespace it.Soldevia.FX.DAL
{
    using it.Soldevia.FX.Attributes;
    using it.Soldevia.FX.Attributes.DBAttribute;

    public class ClassDAL
    {
        private DBTableAttribute dta;

        private string _classname;
        private string _fullname;
        private Type _typeclass;

        public ClassDAL()
        { }

        public DBTableAttribute Table
        {
            get { return dta; }
            set { dta = value; }
        }

        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
      
        public Type TypeClass
        {
            get { return _typeclass; }
            set { _typeclass = value; }
        }

        /// <summary>
        /// Returns just the opening table tag, with no rows and no closing tag, so the caller has
        /// to append the rows and close the table.
        /// </summary>
        public string ToHtml()
        {
            //<table border=0 cellpadding=0 cellspacing=0 style="height:250px">
            string html = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">";
            return html;
        }
    }

    public class ErrorDAL
    {
        private string _tablename;
        private string _fieldname;
        private string _classname;
        private string _propertyname;

        private string _message;

        public ErrorDAL()
        { }

        public string Mesasage
        {
            get { return _message; }
            set { _message = value; }
        }

        public string TableName
        {
            get { return _tablename; }
            set {_tablename = value ;}
        }

        public string FieldName
        {
            get { return _fieldname; }
            set { _fieldname = value; }
        }

        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        public string PropertyName
        {
            get { return _propertyname; }
            set { _propertyname = value; }
        }

        /// <summary>
        /// Builds one paragraph: the message in red, then a blue detail chosen by which names are
        /// null, then the closing tag. A null Mesasage concatenates as empty text.
        /// </summary>
        public String ToHtml()
        {
            //<p><font color=red>Table has not any progressive fields</font> - Label1</p>
            string html = "<p><font color=red>" + Mesasage + "</font> ";
            //if property == null, field == null -> tabella
            if (PropertyName == null && FieldName == null)
            {
                // When both property and field are unset, the error concerns the whole table. For
                // example, Mesasage "No key" with TableName "T1" gives the red message followed by
                // " - tabella: " and T1 in blue.
                html += " - tabella: <Font color=Blue>" + TableName + "</font>";
            }
            else
            {
                // Reached when a property or field is set. The detail is added only when TableName
                // is non-null; otherwise the paragraph holds the message alone. ClassName is never
                // rendered.
                if (TableName != null)
                {
                    html += "- proprieta': <Font color=Blue>" + PropertyName + "</font>" +
                            " - campo: <Font color=Blue>" + FieldName + "</font>"
                        ;
                }
            }
            //end p
            html += "</p>";
            return html;
        }
    }   
    
}
