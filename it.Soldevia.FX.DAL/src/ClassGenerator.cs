/*
 * Generates C# entity source code for one database table from the schema of an open data reader.
 * GenerateClass writes two files named after the table: the class file holds the persistence
 * members (Save, Delete, validation, Clone and, for WPF, change notification), and the
 * ".Fields.cs" file holds one backing field and property per column. GetClassName,
 * GetPropertyName, GetSingolare and Capitalize turn upper-case, underscore-separated table and
 * column names into Pascal-case identifiers, singularising Italian plural endings. Both files are
 * built in a single pass over the reader's columns, using schema rows matched to columns by
 * ordinal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;


namespace it.Soldevia.FX.DAL
{
    public static class ClassGenerator
    {

        #region GENERA CLASSE =====================================================================================
        /// <summary>
        /// Builds the class name from a table name; for example "SCHEMA.ANAG_ARTICOLI" loses the
        /// schema prefix, then its segments after the first are kept, and "ARTICOLI" is
        /// singularised to "Articolo".
        /// </summary>
        private static string GetClassName(string tablename)
        {
            string className = tablename;
            // Only a dot past the second character counts, so a dot at index 0 or 1 is left in the
            // name.
            if (className.IndexOf(".") > 1)
            {
                className = className.Substring(className.IndexOf(".") + 1);
            }

            string tabname = className;
            if (className.IndexOf("_") > 1)
            {
                // The first segment is always dropped (i is 0 for it); later segments of three
                // characters or fewer are appended exactly as written, without case change.
                string[] tbn = className.Split("_".ToCharArray());
                tabname = "";
                int i = 0;
                foreach (string s in tbn)
                {
                    if (s.Length > 3 && i > 0)
                    {
                        tabname += Capitalize(GetSingolare(s).ToLowerInvariant());
                    }
                    else if (i > 0)
                    {
                        tabname += s;
                    }
                    i++;
                }
            }
            else
            {
                // With no underscore past index 1, the whole name is singularised and capitalised.
                tabname = Capitalize(GetSingolare(tabname).ToLowerInvariant());
            }
            return tabname;
        }

        /// <summary>
        /// Requires an open reader whose GetSchemaTable rows line up with its column ordinals;
        /// fieldDescription may be null, and then every property name comes from the column name.
        /// Any existing files with the same names in path are overwritten.
        /// </summary>
        public static void GenerateClass(string tablename, string path, string NameSpace,bool convertByteImage, IDataReader rdr, Dictionary<string, string> fieldDescription,bool WPF)
        {
            
            string className = GetClassName(tablename);
            string filename = System.IO.Path.Combine(path, className + ".cs");
            string filename_field = System.IO.Path.Combine(path, className + ".Fields.cs");

            StreamWriter sFile1 = new StreamWriter(filename);
            StreamWriter sFile2 = new StreamWriter(filename_field);
            
            // Schema rows are read by the same index as reader columns in every loop below, so row
            // j describes column j.
            DataTable schemaTable = rdr.GetSchemaTable();

            sFile1.WriteLine("using System;\nusing System.Collections.Generic;\nusing System.Text;\nusing System.Drawing;\nusing System.Windows.Forms;\nusing System.Reflection;\nusing it.Soldevia.FX.DAL;\nusing it.Soldevia.FX.Attributes.DBAttribute;\nusing it.Soldevia.FX.Geo.Geometries;");
            if (WPF)
            {
                sFile1.WriteLine("using System.ComponentModel;");
            }
            sFile1.WriteLine();
            sFile1.WriteLine(string.Format("namespace {0}\n{{",NameSpace));

            sFile2.WriteLine("using System;\nusing System.Collections.Generic;\nusing System.Text;\nusing System.Drawing;\nusing System.Reflection;\nusing it.Soldevia.FX.DAL;\nusing it.Soldevia.FX.Attributes.DBAttribute;\nusing it.Soldevia.FX.Geo.Geometries;");
            sFile2.WriteLine();
            sFile2.WriteLine(string.Format("namespace {0}\n{{", NameSpace));

            // The key is the first column flagged IsKey, upper-cased; when no column is flagged it
            // stays empty, and the DBTable attribute gets an empty key.
            string primaryKey = "";
            for (int j = 0; j < rdr.FieldCount; j++)
            {
                DataRow schemaRow = schemaTable.Rows[j];
                bool isKey = (bool)schemaRow["IsKey"];
                if (isKey)
                {
                    primaryKey = rdr.GetName(j).ToUpper();
                    break;
                }
            }
            sFile1.WriteLine("\t[DBTable(\"{0}\",\"{1}\")]",tablename.ToUpper(),primaryKey);
            if (WPF)
            {
                // The WPF variant declares the extra interfaces here; their members are only
                // emitted at the end of the class file.
                sFile1.WriteLine("\tpublic partial class {0} : IDalItem , INotifyPropertyChanged, IDataErrorInfo\n\t{{", className);
            }
            else
            {
                sFile1.WriteLine("\tpublic partial class {0} : IDalItem\n\t{{", className);
            }
            sFile1.WriteLine("\t\tpublic {0}()\n\t\t{{", className);
            sFile1.WriteLine("\t\t}\n\n");

            sFile2.WriteLine("\t\t#region CAMPI DELLA TABELLA");
            // Each column yields, in the fields file, a static PropertyInfo accessor, a backing
            // field "m"+name, a DBField attribute and a property.
            for (int i = 0; i < rdr.FieldCount; i++)
            {
                string propertyName = GetPropertyName(rdr.GetName(i), fieldDescription);

                DataRow schemaRow = schemaTable.Rows[i];
                int columnSize = 0;
                bool AllowNull = true;
                int precision = 0;
                // Schema values that are DBNull keep the defaults: size 0, nullable, precision 0.
                if (!(schemaRow["ColumnSize"] is System.DBNull))
                    columnSize = Convert.ToInt32(schemaRow["ColumnSize"]);
                if (!(schemaRow["AllowDBNull"] is System.DBNull))
                    AllowNull = (bool)schemaRow["AllowDBNull"];
                if (!(schemaRow["NumericPrecision"] is System.DBNull))
                    precision = Convert.ToInt32(schemaRow["NumericPrecision"]);
                if (!(schemaRow["NumericScale"] is System.DBNull))
                {
                    int scale = Convert.ToInt32(schemaRow["NumericScale"]);
                }
                // For a non-nullable String column NOME of size 50 this gives "NOME"
                // ,"String",false, 50; the size is appended only for strings.
                string columndef = "\"" + rdr.GetName(i).ToUpper() + "\" ,\"" + rdr.GetFieldType(i).Name + "\"," + AllowNull.ToString().ToLower();
                if (rdr.GetFieldType(i).Name == "String")
                    columndef += ", " + columnSize.ToString();
                string propertyType = rdr.GetFieldType(i).Name;
                // Spatial columns, recognised by type name or by the column name SHP, map to
                // Geometry. Every type except DateTime, Guid and TimeSpan is lower-cased so it
                // matches the keyword checks that follow.
                if ( propertyType == "SdoGeometry")
                    propertyType = "Geometry";
                else if (rdr.GetName(i).ToUpper() == "SHP")
                    propertyType = "Geometry";
                else if (propertyType!="DateTime" && propertyType!="Guid" && propertyType!="TimeSpan")
                    propertyType = propertyType.ToLower();

                // After lower-casing, Int32 becomes int and Int64 becomes long, and Int16 becomes
                // bool when its precision is 1 and short otherwise.
                if (propertyType.StartsWith("int"))
                {
                    if (propertyType == "int32")
                        propertyType = "int";
                    else if (propertyType == "int16")
                    {
                        if (precision ==1)
                            propertyType= "bool";
                        else propertyType = "short";
                    }
                    else if (propertyType == "int64")
                        propertyType = "long";
                }
                if (propertyType == "boolean") propertyType = "bool";
                if (propertyType == "single") propertyType = "float";

                // Decimal columns are emitted as double properties.
                if (propertyType.ToLower() == "decimal")
                    propertyType = "double";

                // The generated static accessor supplies the PropertyInfo passed to
                // AddPropertyUpdate in the setters below.
                sFile2.WriteLine("\t\tpublic static PropertyInfo {0}Prop {{ get {{return MapperHelper.GetPropertyInfo(typeof({1}),\"{0}\");}}}}", propertyName, className);
                sFile2.WriteLine("\t\tprivate {0} {1};", propertyType, "m" + propertyName);
                sFile2.WriteLine("\t\t[DBField({0})]", columndef);
                sFile2.WriteLine("\t\tpublic {0} {1}\n\t\t{{", propertyType, propertyName);
                sFile2.WriteLine("\t\t\tget {{ return {0}; }}", "m" + propertyName);
                // Every setter variant records a change only when the value differs and
                // RegisterEdit is on; the WPF variants also raise PropertyChanged after every
                // assignment.
                if (WPF)
                {
                    // String setters cut the value to the column size, for example a 60-character
                    // value for a size-50 column keeps its first 50 characters.
                    if (rdr.GetFieldType(i).Name== "String")
                        sFile2.WriteLine("\t\t\tset\n\t\t\t{{\n\t\t\t\tstring tmp_val = value;\n\t\t\t\tif (tmp_val != null)\n\t\t\t\t\tif(tmp_val.Length > {0}) tmp_val = tmp_val.Substring(0,{0});\n\n\t\t\t\tif (({1} != tmp_val) && (_registeredit)) {{_edit= true; AddPropertyUpdate({2}.{3});}}\n\t\t\t\t{1} = tmp_val;\nRaisePropertyChanged(\"{4}\");\n\t\t\t}}", columnSize, "m" + propertyName, className, propertyName + "Prop", propertyName);
                    else
                        sFile2.WriteLine("\t\t\tset\n\t\t\t{{\n\t\t\t\tif (({0} != value) && (_registeredit)) {{_edit= true; AddPropertyUpdate({1}.{2});}}\n\t\t\t\t{0} = value;\nRaisePropertyChanged(\"{3}\");\n\t\t\t}}", "m" + propertyName, className, propertyName + "Prop", propertyName);

                }
                else if (rdr.GetFieldType(i).Name == "String")
                    sFile2.WriteLine("\t\t\tset\n\t\t\t{{\n\t\t\t\tstring tmp_val = value;\n\t\t\t\tif (tmp_val != null)\n\t\t\t\t\tif(tmp_val.Length > {0}) tmp_val = tmp_val.Substring(0,{0});\n\n\t\t\t\tif (({1} != tmp_val) && (_registeredit)) {{_edit= true; AddPropertyUpdate({2}.{3});}}\n\t\t\t\t{1} = tmp_val;\n\t\t\t}}", columnSize, "m" + propertyName, className, propertyName + "Prop");
                else                    
                    sFile2.WriteLine("\t\t\tset\n\t\t\t{{\n\t\t\t\tif (({0} != value) && (_registeredit)) {{_edit= true; AddPropertyUpdate({1}.{2});}}\n\t\t\t\t{0} = value;\n\t\t\t}}", "m" + propertyName, className, propertyName + "Prop");
                sFile2.WriteLine("\t\t}");
                sFile2.WriteLine();

                
                
                // A byte[] column can also get an Image property, named with the property name
                // upper-cased, when convertByteImage is set.
                if (propertyType == "byte[]")
                {
                    if (convertByteImage)
                    {
                        string propertyName2 = propertyName.ToUpper();
                        sFile2.WriteLine("\t\tprivate {0} {1};", "Image", "m" + propertyName2);
                        sFile2.WriteLine("\t\tpublic {0} {1}\n\t\t{{", "Image", propertyName2);
                        // The image is converted from the bytes on first read and cached; later
                        // reads return the cached image while it is not null.
                        sFile2.WriteLine("\t\t\tget\n\t\t\t{{\n\t\t\t\tif ({0} == null) {0}= DBConversion.toImage({1});\n\t\t\t\treturn {0};\n\t\t\t}}", "m" + propertyName2, "m" + propertyName);
                        sFile2.WriteLine("\t\t\tset\n\t\t\t{{\n\t\t\t\t{0} = value;\n\t\t\t}}", "m" + propertyName2);
                        sFile2.WriteLine("\t\t}");
                        sFile2.WriteLine();
                    }
                }
            }
           sFile2.WriteLine("\t\t#endregion\n");
            //------------------------------------GENERAZIONE CLASSI COLLEGATI------------------------------------------
            sFile1.WriteLine("\t\t#region LISTE DI OGGETTI COLLEGATI\n");
            sFile1.WriteLine("\t\t#endregion\n");
            sFile1.WriteLine("\t\t#region FUNZIONI SALVATAGGIO LISTE\n");
            
            sFile1.WriteLine("\t\tpublic void CreateSingolLinkClass(IDataProvider dp)\n\t\t{");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
                                   
            sFile1.WriteLine("\t\tpublic void AssignListId()\n\t\t{");
                sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

        
            sFile1.WriteLine("\t\tpublic void SaveList(IDataProvider dp)\n\t\t{");
                 sFile1.WriteLine("\t\t}");
                        sFile1.WriteLine();
            sFile1.WriteLine("\t\tpublic void DeleteList(IDataProvider dp)\n\t\t{");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            sFile1.WriteLine("\t\t#endregion\n");

            sFile1.WriteLine("\t\t#region INTERFACCIA IDalItem");
            sFile1.WriteLine("\t\tpublic Image ClassImage\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return null; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            sFile1.WriteLine("\t\tpublic string ClassDescription\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return null; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            sFile1.WriteLine("\t\tpublic string LabelEntity\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return null; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            sFile1.WriteLine("\t\tpublic string DetailsHTML\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return null; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            // _edit, _editProperties and _registeredit are the edit-tracking state that the
            // generated setters and Save share.
            sFile1.WriteLine("\t\tprivate bool _edit=false;");
            sFile1.WriteLine("\t\tpublic bool EditEntity\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return _edit; }");
            sFile1.WriteLine("\t\t\tset { _edit= value; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            sFile1.WriteLine("\t\tprivate List<PropertyInfo> _editProperties;");
            sFile1.WriteLine("\t\tprivate bool _registeredit=false;");
            sFile1.WriteLine("\t\tpublic bool RegisterEdit\n\t\t{");
            sFile1.WriteLine("\t\t\tget { return _registeredit; }");
            sFile1.WriteLine("\t\t\tset { _registeredit= value; }");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            // The generated AddPropertyUpdate creates the list on first use and adds each property
            // at most once.
            sFile1.WriteLine("\t\tprivate void AddPropertyUpdate(PropertyInfo prop)\n\t\t{");
            sFile1.WriteLine("\t\t\tif (_editProperties == null) _editProperties=new List<PropertyInfo>();");
            sFile1.WriteLine("\t\t\tif (_editProperties.Contains(prop) == false) _editProperties.Add(prop);");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();
            // The generated check only rejects a null value in a non-nullable string column that
            // is not the primary key; other columns are not tested.
            sFile1.WriteLine("\t\tpublic bool IsValidEntity()\n\t\t{");
            for (int i = 0; i < rdr.FieldCount; i++)
            {
                string propertyName = GetPropertyName(rdr.GetName(i), fieldDescription);

                DataRow schemaRow = schemaTable.Rows[i];
                int columnSize = 0;
                bool AllowNull = true;
                if (!(schemaRow["ColumnSize"] is System.DBNull))
                    columnSize = Convert.ToInt32(schemaRow["ColumnSize"]);
                AllowNull = (bool)schemaRow["AllowDBNull"];
               
                string columndef = "\"" + rdr.GetName(i).ToUpper() + "\" ," + AllowNull.ToString().ToLower();

              
                if (rdr.GetFieldType(i).Name == "String" && (rdr.GetName(i).ToUpper() != primaryKey))
                {
                    switch (rdr.GetName(i).ToUpper())
                    {
                    default:
                        if (!AllowNull)
                            sFile1.WriteLine("\t\t\tif({0} == null) return false;", "m" + propertyName);
                        break;
                    }
                }
            }
            sFile1.WriteLine("\t\t\treturn true;");

            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

            sFile1.WriteLine("\t\tpublic void Save()\n\t\t{");
            sFile1.WriteLine("\t\t\tSave(Main.IDP);",primaryKey);
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

            // The key's backing field name is rebuilt the same way as in the property loop, so it
            // matches the field emitted there.
            string primaryKeyProp = GetPropertyName(primaryKey, fieldDescription);

            sFile1.WriteLine("\t\tpublic void Save(IDataProvider dp)\n\t\t{");
            sFile1.WriteLine("\t\t\tif (IsValidEntity()==false) return;\n");
            sFile1.WriteLine("\t\t\tCreateSingolLinkClass(dp);\n");
            // A null key field means the row is inserted; otherwise the row is updated only if a
            // tracked setter marked it edited, and only the recorded properties are passed.
            sFile1.WriteLine("\t\t\tif (m{0} == null)",primaryKeyProp);
            sFile1.WriteLine("\t\t\t{");
            sFile1.WriteLine("\t\t\t\tdp.Create<{0}>(this);",className);
            sFile1.WriteLine("\t\t\t}");
            sFile1.WriteLine("\t\t\telse if (_edit)");
            sFile1.WriteLine("\t\t\t{");
            sFile1.WriteLine("\t\t\t\tdp.Update<{0}>(_editProperties,this);",className);
            sFile1.WriteLine("\t\t\t}");
            sFile1.WriteLine("\t\t\tAssignListId();");
            sFile1.WriteLine("\t\t\tSaveList(dp);");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

            // The generated Delete removes the row before calling DeleteList.
            sFile1.WriteLine("\t\tpublic void Delete()\n\t\t{");
            sFile1.WriteLine("\t\t\tDelete(Main.IDP);");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

            sFile1.WriteLine("\t\tpublic void Delete(IDataProvider dp)\n\t\t{");
            sFile1.WriteLine("\t\t\tdp.Delete<{0}>(this);",className);
            sFile1.WriteLine("\t\t\tDeleteList(dp);");
            sFile1.WriteLine("\t\t}");
            sFile1.WriteLine();

            // The generated ToHtml only returns an empty table; its style strings are declared but
            // not used.
            sFile1.WriteLine("\t\tpublic string ToHtml()\n\t\t{");
                sFile1.WriteLine("\t\t\tstring html = \"<table border=0 cellpadding=0 cellspacing=0 style=\\\"height:250px\\\">\";");
                sFile1.WriteLine("\t\t\tstring style = \"style=\\\"vertical-align:middle; text-align:left; width:400px\\\"\";");
                sFile1.WriteLine("\t\t\tstring style1 = \"style=\\\"height:30px\\\"\";");
                sFile1.WriteLine("\t\t\thtml += \"</table>\";");
                sFile1.WriteLine("\t\t\treturn html;");
            sFile1.WriteLine("\t\t}\n");
            sFile1.WriteLine("\t\t#endregion\n");

            sFile1.WriteLine("\t\t#region FUNZIONI Equals E ToString e Operatori");

            // ToString returns LabelEntity, which the generated class sets to return null.
            sFile1.WriteLine("\t\tpublic override string ToString()\n\t\t{\n\t\t\treturn LabelEntity;\n\t\t}\n");
            sFile1.WriteLine("\t\tpublic bool EqualsDalItem(IDalItem obj)\n\t\t{\n");
            sFile1.WriteLine("\t\t\treturn DalItemHelper.Equals(this, obj);");
            sFile1.WriteLine("\t\t}");

            sFile1.WriteLine();
            // Clone copies each column through the public setters; the new object has RegisterEdit
            // off, so these assignments are not recorded as edits.
            sFile1.WriteLine("\t\tpublic {0} Clone()",className);
            sFile1.WriteLine("\t\t{");
            sFile1.WriteLine("\t\t\t{0} obj1 = new {0}();\n",className);
            for (int i = 0; i < rdr.FieldCount; i++)
            {
                string propertyName = GetPropertyName(rdr.GetName(i), fieldDescription);

                    sFile1.WriteLine("\t\t\tobj1.{0} = this.{0};", propertyName); ;
            }
            sFile1.WriteLine("\t\t\treturn obj1;");
            sFile1.WriteLine("\t\t}\n");
            
            sFile1.WriteLine("\t\t#endregion\n");
            
            // These members complete the interfaces declared on the WPF class;
            // RaisePropertyChanged is what the WPF setters call.
            if (WPF)
            {
                sFile1.WriteLine("\n");
                sFile1.WriteLine("\t\t#region INotifyPropertyChanged, IDataErrorInfo\n");
                sFile1.WriteLine("protected virtual void RaisePropertyChanged(string propertyName)\n\t\t{\n\t\t\tif (PropertyChanged != null)\n\t\t\t{\n\t\t\t\tPropertyChanged(this, new PropertyChangedEventArgs(propertyName));\n\t\t\t}\n\t\t}\n\n");
                sFile1.WriteLine("public string Error\n\t\t{\n\t\t\tget { return string.Empty; }\n\t\t}\n\n");
                // The generated indexer returns "Valore Richiesto" for a non-nullable field whose
                // value is null or converts to an empty string, and null otherwise.
                sFile1.WriteLine("public string this[string columnName]\n\t\t{\n\t\t\tget\n\t\t\t{\n\t\t\t\tDBFieldAttribute dba = MapperHelper.GetFieldAttribute(MapperHelper.GetPropertyInfo(this.GetType(), columnName));\n\t\t\t\tif (dba != null && dba.Nullable == false)\n\t\t\t\t{");
                sFile1.WriteLine("\n\t\t\t\t\tobject value = MapperHelper.GetPropertyInfo(this.GetType(), columnName).GetValue(this, null);\n\t\t\t\t\tif (value != null)\n\t\t\t\t\t{\n\t\t\t\t\t\treturn (string.IsNullOrEmpty(value.ToString()) ? \"Valore Richiesto\" : null);\n\t\t\t\t\t}\n\t\t\t\t\treturn \"Valore Richiesto\";\n\t\t\t\t}\n\t\t\t\treturn null;\n\t\t\t}\n\t\t}\n\n\t\tpublic event PropertyChangedEventHandler PropertyChanged;");
                sFile1.WriteLine("\t\t#endregion\n");
            }
            sFile1.WriteLine("\t}");
            sFile1.WriteLine("}");


            // Closes the namespace block opened at the top of the fields file.
            sFile2.WriteLine("\t}");
            sFile2.WriteLine("}");

            // Closing the writers flushes the buffered text to disk; both are closed only once
            // generation reaches this point.
            sFile1.Close();
            sFile2.Close();
        }

        /// <summary>
        /// Looks up a description by the column name upper-cased; an empty description counts as
        /// missing, and a non-empty one has its spaces removed to form an identifier.
        /// </summary>
        private static string GetColumnDescription(string column,Dictionary<string, string> list)
        {
            string ret = null;
            if (list == null) return null;
            if (list.ContainsKey(column.ToUpper()))
            {
                ret = list[column.ToUpper()];
                if (ret == "") ret = null;
                else ret = ret.Trim().Replace(" ", "");
            }
            return ret;
        }
        /// <summary>
        /// A description, when found, is the property name; otherwise "DATA_NASCITA" gives
        /// "DataNascita" and "NOME" gives "Nome".
        /// </summary>
        private static string GetPropertyName(string s, Dictionary<string, string> list)
        {
            string ret = GetColumnDescription(s, list);
            if (ret != null) return ret;
            if (s.IndexOf("_") > -1)
            {
                // Empty segments from doubled or edge underscores are discarded, so "_ID_" gives
                // "Id".
                string[] nomi = s.Split(new String[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                ret = "";
                foreach (string val in nomi)
                {
                    ret += Capitalize(val.ToLowerInvariant());
                }
            }
            else
                ret = Capitalize(s.ToLowerInvariant());
            return ret;
        }
        /// <summary>
        /// Singularises an Italian word by replacing the longest matching ending from the table,
        /// for example "ARTICOLI" matches "i" and "li", and "li" wins, giving "ARTICOLO"; "BANCHE"
        /// gives "BANCA".
        /// </summary>
        private static string GetSingolare(string s)
        {
            Dictionary<string, string> sostituzioni = new Dictionary<string, string>();
            sostituzioni.Add("e", "a");
            sostituzioni.Add("i", "e");
            sostituzioni.Add("chi", "co");
            sostituzioni.Add("che", "ca");
            sostituzioni.Add("ghi", "go");
            sostituzioni.Add("ghe", "ga");
            sostituzioni.Add("ci", "cio");
            sostituzioni.Add("gi", "gio");
            sostituzioni.Add("ici", "ico");
            sostituzioni.Add("igi", "igo");
            sostituzioni.Add("ce", "cia");
            sostituzioni.Add("ge", "gia");
            sostituzioni.Add("ti", "to");
            sostituzioni.Add("li", "lo");
            sostituzioni.Add("vi", "vo");
            sostituzioni.Add("icie", "icia");
            sostituzioni.Add("à", "à");

            string sost = "";
            string fine = "";
            int i = 0;
            // Only the longest matching key is kept, and at most one key of each length can match
            // a given ending, so the result does not depend on the dictionary's enumeration order.
            foreach (string key in sostituzioni.Keys)
            {
                // A key longer than the word makes Substring throw; the empty catch skips that
                // key.
                try
                {
                    if (s.Substring(s.Length - key.Length, key.Length).ToLower() == key && fine.Length < key.Length)
                    {
                        sostituzioni.TryGetValue(key, out sost);
                        fine = key;
                    }
                }
                catch { }
                i++;
            }
            // With no match, fine and sost are both empty and the word is returned unchanged; the
            // replacement ending is appended in lower case.
            s = s.Substring(0, s.Length - fine.Length) + sost;
            return s;
            
        }
        /// <summary>
        /// Upper-cases the first character and lower-cases the rest; null or empty input is
        /// returned as is.
        /// </summary>
        private static string Capitalize(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            return s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
        }
        #endregion
    }
}
