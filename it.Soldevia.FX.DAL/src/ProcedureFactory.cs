/*
 * Holds a static table of named methods and runs them by name. RegisterProcedure stores or
 * replaces a MethodInfo under a name, and ExecuteProcedure looks it up and invokes it, doing
 * nothing for unknown or empty names.
 */
using System.Reflection;
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL
{
	public static class ProcedureFactory
	{
		private static Dictionary<string, MethodInfo> _procedures = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Re-registering a name replaces the previous method; a null name throws from the
		/// dictionary.
		/// </summary>
		public static void RegisterProcedure(string procedureName, MethodInfo method)
		{
            if (_procedures.ContainsKey(procedureName))
            {
			    _procedures[procedureName] = method;
            }
            else
            {
                _procedures.Add(procedureName, method);
            }
		}

        public static MethodInfo GetRegisterProcedure(string procedureName)
        {
            if (string.IsNullOrEmpty(procedureName))
            {
                return null;
            }
            if (_procedures.ContainsKey(procedureName))
            {
                return _procedures[procedureName];
            }
            return null;
        }

        public static void ExecuteProcedure(string procedureName)
        {
            ExecuteProcedure(procedureName, null);
        }

        public static void ExecuteProcedure(string procedureName , object[] parameters)
        {
            MethodInfo method = GetRegisterProcedure(procedureName);
            if (method == null)
            {
                return;
            }
            try
            {
                // The target is null, so only static methods run. The parameters array has to
                // match the method's signature, and any exception, including a mismatch, is
                // swallowed.
                method.Invoke(null, parameters);
            }
            catch { }
        }


	}
}
