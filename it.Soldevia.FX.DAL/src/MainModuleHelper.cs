using System.Reflection;

namespace it.Soldevia.FX.DAL
{
    public static class MainModuleHelper
    {
        /// <summary>
        /// The provider published by the assembly's MainModule (its static IDP).
        /// </summary>
        public static IDataProvider GetDataProvider(Assembly assembly)
        {
            return FormDalItemFactory.GetDataProvider(assembly);
        }
    }
}
