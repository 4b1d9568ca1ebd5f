/*
 * Tests the MDI application menu built from a serialized List<Menu>. Entry builds the tree, and
 * LoadMenu writes it to XML in memory and feeds it to ReloadMenuFromXML. One test inspects the
 * buttons and lists the menu creates; the other simulates a click that runs a static method named
 * in an entry's FunctionName. Calls is static state shared between Target and that test, and it is
 * reset before the click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Control = System.Windows.Forms.Control;
using System.Xml.Serialization;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.TORRITRA.Forms;
using it.Soldevia.FX.Windows.Forms;
using Xunit;

namespace Nettuno2K.Tests.TORRITRA
{
    public class MenuTests
    {
        /// <summary>
        /// Counter incremented by Target; the click test reads it to prove the entry's method ran
        /// exactly once.
        /// </summary>
        public static int Calls;

        /// <summary>
        /// Must stay public and static, because the click test refers to it only through a
        /// FunctionName string.
        /// </summary>
        public static void Target()
        {
            Calls++;
        }

        /// <summary>
        /// Children are appended in the order given, which fixes the order of the list items the
        /// assertions check.
        /// </summary>
        private static Menu Entry(string title, bool auth, string function, params Menu[] children)
        {
            Menu m = new Menu() { Title = title, Auth = auth, FunctionName = function };
            m.ChildsMenu.AddRange(children);
            return m;
        }

        /// <summary>
        /// Writes the list as FormMenu.cmdSaveXML_Click does and loads it into the MDI menu
        /// </summary>
        private static S2KApplicationMenuMDI LoadMenu(List<Menu> menus)
        {
            MemoryStream ms = new MemoryStream();
            using (StreamWriter writer = new StreamWriter(ms))
            {
                new XmlSerializer(typeof(List<Menu>)).Serialize(writer, menus);
                // Flush pushes the buffered XML into ms before ToArray copies it out.
                writer.Flush();
                S2KApplicationMenuMDI menu = new S2KApplicationMenuMDI();
                // The menu reads a fresh stream over a copy of the bytes, which starts at position
                // zero and does not depend on ms, which the writer closes when the using block
                // ends.
                menu.ReloadMenuFromXML(new MemoryStream(ms.ToArray()));
                return menu;
            }
        }

        [Fact]
        public void AuthorizedEntriesOfTheXmlBecomeButtonsAndListItems()
        {
            // Only "Sensori" is expected to become a button. The unauthorized leaf "Nascosta" is
            // dropped, and so is the whole unauthorized "Riservato" branch, even though its child
            // is authorized.
            S2KApplicationMenuMDI menu = LoadMenu(new List<Menu>
            {
                Entry("Sensori", true, null,
                    Entry("Ricerca", true, "Nettuno2K.StartMenu.DetectSerialDevice"),
                    Entry("Gruppo", true, null, Entry("Stato GPS", true, "Nettuno2K.StartMenu.OpenGpsStatus")),
                    Entry("Nascosta", false, "Nettuno2K.StartMenu.AddSensorManual")),
                Entry("Riservato", false, null, Entry("Voce", true, "X.Y.Z"))
            });

            List<S2KMenuMDIButton> buttons = new List<S2KMenuMDIButton>(menu.ButtomMenu);
            Assert.Single(buttons);
            Assert.Equal("Sensori", buttons[0].Menu.Title);
            ListMenuMDI list = (ListMenuMDI)buttons[0].ChildControl;
            Assert.Equal(new[] { "Ricerca", "Gruppo" }, list.Items.ConvertAll(i => i.Text));
            Assert.Equal("Nettuno2K.StartMenu.DetectSerialDevice", ((Menu)list.Items[0].RowObject).FunctionName);
            // The nested group "Gruppo" shows its own child as the item's first sub-item.
            Assert.Equal("Stato GPS", list.Items[1].SubItems[0].Text);
        }

        [Fact]
        public void ClickOnAnEntryRunsItsStaticMethod()
        {
            S2KApplicationMenuMDI menu = LoadMenu(new List<Menu>
            {
                Entry("Progetto", true, null, Entry("Prova", true, "Nettuno2K.Tests.TORRITRA.MenuTests.Target()"))
            });
            ListMenuMDI list = null;
            // The menu holds a single button, so the loop leaves its list in list.
            foreach (S2KMenuMDIButton b in menu.ButtomMenu)
                list = (ListMenuMDI)b.ChildControl;
            Calls = 0;

            // The hovered item is the one that receives the click. OnClick is protected on
            // Control, so it is invoked through reflection.
            list.Items[0].Hovering = true;
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });

            Assert.Equal(1, Calls);
        }
    }
}
