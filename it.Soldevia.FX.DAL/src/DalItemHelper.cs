using System;
using System.Reflection;

namespace it.Soldevia.FX.DAL
{
    public static class DalItemHelper
    {
        /// <summary>
        /// Two records are equal when they are the same object, or of the same type with the same
        /// non-null key.
        /// </summary>
        public static bool Equals(IDalItem item, object obj)
        {
            if (object.ReferenceEquals(item, obj)) return true;
            if (item == null || obj == null || item.GetType() != obj.GetType()) return false;
            PropertyInfo key = MapperHelper.GetID_Property(item.GetType());
            if (key == null) return false;
            object id = key.GetValue(item, null);
            return id != null && id.Equals(key.GetValue(obj, null));
        }

        /// <summary>
        /// Copies every public read/write property of source into target (references are shared),
        /// without recording the copy as an edit of target.
        /// </summary>
        public static void CopyObject(IDalItem source, IDalItem target)
        {
            target.RegisterEdit = false;
            foreach (PropertyInfo p in source.GetType().GetProperties())
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                if (p.Name == "RegisterEdit" || p.Name == "EditEntity") continue;
                PropertyInfo pt = target.GetType().GetProperty(p.Name);
                if (pt == null || !pt.CanWrite || !pt.PropertyType.IsAssignableFrom(p.PropertyType)) continue;
                pt.SetValue(target, p.GetValue(source, null), null);
            }
            target.EditEntity = source.EditEntity;
            target.RegisterEdit = source.RegisterEdit;
        }

        public static void CopyDalItem(IDalItem source, IDalItem target)
        {
            CopyObject(source, target);
        }

        public static PropertyInfo GetGeometryColumn(Type type)
        {
            return MapperHelper.GetGeometry_Property(type);
        }
    }
}
