/*
 * Loads the menu definition and checks every group and entry against Nettuno2K.exe, which is
 * loaded from the test output folder. Each group and entry must be authorised, and each entry's
 * FunctionName must name a public static parameterless method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.TORRITRA;
using Nettuno2K.Data;
using Xunit;

namespace Nettuno2K.Tests.Data
{
    public class MenuTests
    {
        [Fact]
        public void EveryMenuEntryRunsAPublicStaticMethodOfTheProgram()
        {
            List<Menu> groups;
            using (Stream s = DataManager.MenuXML())
                groups = (List<Menu>)new XmlSerializer(typeof(List<Menu>)).Deserialize(s);

            Assembly exe = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(MenuTests).Assembly.Location), "Nettuno2K.exe"));
            Assert.Contains(groups, g => g.Title == "Sensori");
            foreach (Menu g in groups)
            {
                Assert.True(g.Auth);
                Assert.NotEmpty(g.ChildsMenu);
                foreach (Menu m in g.ChildsMenu)
                {
                    Assert.True(m.Auth);
                    // FunctionName is split at its last dot, so A.B.Open gives type A.B and method
                    // Open.
                    int dot = m.FunctionName.LastIndexOf('.');
                    Type type = exe.GetType(m.FunctionName.Substring(0, dot));
                    Assert.NotNull(type);
                    MethodInfo mi = type.GetMethod(m.FunctionName.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    // The function name is the failure message, so a broken entry is named in the
                    // report.
                    Assert.True(mi != null, m.FunctionName);
                }
            }
        }
    }
}
