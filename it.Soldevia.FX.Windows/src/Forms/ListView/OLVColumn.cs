#region @using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// A column bound to an aspect (a property or field path, e.g. "Role.Name") of the model objects.
    /// </summary>
    [DesignTimeVisible( false ), ToolboxItem( false )]
    public class OLVColumn : ColumnHeader
    {
        #region Member Variables
        private string aspectName;
        private string aspectToStringFormat;
        private string imageAspectName;
        private ImageGetterDelegate imageGetter;
        private BaseRenderer renderer;
        private bool checkBoxes;
        private bool stateCheckBoxes;
        private bool fillsFreeSpace;
        private bool hyperlink;
        private bool isEditable = true;
        private bool isFilter;
        private bool isTileViewColumn;
        private bool isVisible = true;
        private bool showOpenIcon;
        private bool useInitialLetterForGroup;
        private eAggregateFunctionColumn aggregateFunction = eAggregateFunctionColumn.Nessuna;

        private MemberInfo[] aspectPath;
        #endregion

        #region Properties
        [Category( "Data" ), DefaultValue( null )]
        public string AspectName
        {
            get { return aspectName; }
            set { aspectName = value; aspectPath = null; }
        }

        /// <summary>
        /// Composite format applied to the aspect, e.g. "{0:N2}".
        /// </summary>
        [Category( "Data" ), DefaultValue( null )]
        public string AspectToStringFormat
        {
            get { return aspectToStringFormat; }
            set { aspectToStringFormat = value; }
        }

        [Category( "Data" ), DefaultValue( null )]
        public string ImageAspectName
        {
            get { return imageAspectName; }
            set { imageAspectName = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ImageGetterDelegate ImageGetter
        {
            get { return imageGetter; }
            set { imageGetter = value; }
        }

        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public BaseRenderer Renderer
        {
            get { return renderer; }
            set { renderer = value; if( this.ListView != null ) this.ListView.Invalidate(); }
        }

        /// <summary>
        /// The cells show a check box for a bool (or CheckState) aspect; clicking it toggles the aspect
        /// when the column is editable.
        /// </summary>
        [Category( "Behavior" ), DefaultValue( false )]
        public bool CheckBoxes
        {
            get { return checkBoxes; }
            set { checkBoxes = value; }
        }

        [Category( "Behavior" ), DefaultValue( false )]
        public bool StateCheckBoxes
        {
            get { return stateCheckBoxes; }
            set { stateCheckBoxes = value; }
        }

        /// <summary>
        /// The column takes the width left free by the other columns.
        /// </summary>
        [Category( "Behavior" ), DefaultValue( false )]
        public bool FillsFreeSpace
        {
            get { return fillsFreeSpace; }
            set { fillsFreeSpace = value; }
        }

        [Category( "Behavior" ), DefaultValue( false )]
        public bool Hyperlink
        {
            get { return hyperlink; }
            set { hyperlink = value; }
        }

        [Category( "Behavior" ), DefaultValue( true )]
        public bool IsEditable
        {
            get { return isEditable; }
            set { isEditable = value; }
        }

        [Category( "Behavior" ), DefaultValue( false )]
        public bool IsFilter
        {
            get { return isFilter; }
            set { isFilter = value; }
        }

        [Category( "Behavior" ), DefaultValue( false )]
        public bool IsTileViewColumn
        {
            get { return isTileViewColumn; }
            set { isTileViewColumn = value; }
        }

        /// <summary>
        /// False keeps the column in AllColumns only: the list drops it from Columns at EndInit.
        /// </summary>
        [Category( "Behavior" ), DefaultValue( true )]
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        [Category( "Behavior" ), DefaultValue( false )]
        public bool ShowOpenIcon
        {
            get { return showOpenIcon; }
            set { showOpenIcon = value; }
        }

        /// <summary>
        /// Groups by the first letter of the text instead of the whole text.
        /// </summary>
        [Category( "Behavior" ), DefaultValue( false )]
        public bool UseInitialLetterForGroup
        {
            get { return useInitialLetterForGroup; }
            set { useInitialLetterForGroup = value; }
        }

        [Category( "Behavior" ), DefaultValue( eAggregateFunctionColumn.Nessuna )]
        public eAggregateFunctionColumn AggregateFunction
        {
            get { return aggregateFunction; }
            set { aggregateFunction = value; }
        }
        #endregion

        #region Aspect access
        /// <summary>
        /// Reads the aspect of the model; null when the model or a step of the path is null.
        /// </summary>
        public object GetValue( object rowObject )
        {
            if( String.IsNullOrEmpty( aspectName ) ) return null;
            if( aspectPath == null ) aspectPath = new MemberInfo[aspectName.Split( '.' ).Length];
            return ReadPath( rowObject, aspectName.Split( '.' ), aspectPath, aspectPath.Length );
        }

        /// <summary>
        /// The aspect as the list shows it: formatted with AspectToStringFormat, empty for null and for
        /// images, which the cell draws instead.
        /// </summary>
        public string GetStringValue( object rowObject )
        {
            object value = GetValue( rowObject );
            if( value == null || value == DBNull.Value || value is Image || value is byte[] ) return String.Empty;
            if( !String.IsNullOrEmpty( aspectToStringFormat ) ) return String.Format( aspectToStringFormat, value );
            return Convert.ToString( value );
        }

        /// <summary>
        /// Writes the aspect back into the model (last step of the path), when it is writable.
        /// </summary>
        public bool PutValue( object rowObject, object value )
        {
            if( String.IsNullOrEmpty( aspectName ) ) return false;
            string[] names = aspectName.Split( '.' );
            object owner = ReadPath( rowObject, names, new MemberInfo[names.Length], names.Length - 1 );
            if( owner == null ) return false;

            MemberInfo member = FindMember( owner.GetType(), names[names.Length - 1] );
            PropertyInfo property = member as PropertyInfo;
            if( property != null && property.CanWrite )
            {
                property.SetValue( owner, value, null );
                return true;
            }
            FieldInfo field = member as FieldInfo;
            if( field == null ) return false;
            field.SetValue( owner, value );
            return true;
        }

        /// <summary>
        /// The image of the cell: from ImageGetter, else from the ImageAspectName aspect.
        /// </summary>
        public object GetImage( object rowObject )
        {
            if( imageGetter != null ) return imageGetter( rowObject );
            if( String.IsNullOrEmpty( imageAspectName ) ) return null;
            string[] names = imageAspectName.Split( '.' );
            return ReadPath( rowObject, names, new MemberInfo[names.Length], names.Length );
        }

        /// <summary>
        /// Follows the first count steps of the path; members are cached and looked up again when a
        /// value is of another type.
        /// </summary>
        private static object ReadPath( object value, string[] names, MemberInfo[] members, int count )
        {
            for( int i = 0; i < count && value != null; i++ )
            {
                MemberInfo member = members[i];
                if( member == null || !member.DeclaringType.IsInstanceOfType( value ) )
                {
                    member = FindMember( value.GetType(), names[i] );
                    if( member == null ) throw new ArgumentException( "'" + names[i] + "' is not a property of " + value.GetType().Name );
                    members[i] = member;
                }
                PropertyInfo property = member as PropertyInfo;
                value = property != null ? property.GetValue( value, null ) : ( (FieldInfo) member ).GetValue( value );
            }
            return value;
        }

        /// <summary>
        /// The most derived public property or field of that name (a member hidden with new is skipped).
        /// </summary>
        private static MemberInfo FindMember( Type type, string name )
        {
            for( Type t = type; t != null; t = t.BaseType )
            {
                foreach( PropertyInfo property in t.GetProperties( BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ) )
                    if( property.Name == name && property.GetIndexParameters().Length == 0 ) return property;
                FieldInfo field = t.GetField( name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly );
                if( field != null ) return field;
            }
            foreach( Type i in type.GetInterfaces() )
            {
                PropertyInfo property = i.GetProperty( name );
                if( property != null ) return property;
            }
            return null;
        }
        #endregion
    }
}
