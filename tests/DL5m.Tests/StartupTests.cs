/*
 * Starts FormDL5 and checks its caption and menu, the language toggle between the user's language
 * and English, and that CleanUpAndThenExitApp ends the power thread and disposes the form. Field
 * and ClosingMessageBoxes are shared helpers that other test classes call to read private fields
 * and dismiss modal boxes. The assembly attribute runs all tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DL5m;
using Xunit;

// The program's forms share FormDL5's statics (registry, dialogs, languages): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DL5m.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Looks up the field on the object's runtime type, so it works for any form class; private
        /// fields declared only on a base class are not found this way.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Runs act, closing each message box that it shows; returns their captions
        internal static List<string> ClosingMessageBoxes(Action act)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks through the message loop, which a modal box's own loop
            // keeps pumping, so the tick runs while act is blocked inside that box.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because Close changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                act();
            }
            return shown;
        }

        [Fact]
        public void MainWindowStartsInEnglishTogglesLanguageAndEndsItsPowerThread()
        {
            FormDL5 form = new FormDL5();
            form.Show();
            // Lets the window messages queued by Show run before the caption and menu are checked.
            Application.DoEvents();
            Assert.Equal("DL5m v1.1.2", form.Text);
            Assert.Equal(new[] { "Menu", "Setup..." }, new[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text });
            Thread powerThread = Field<Thread>(form, "m_th");
            Assert.True(powerThread.IsAlive);

            // The toggle reads the user language and the permission flag, so both are set before
            // it is invoked.
            FormDL5.strUsersLanguage = "Español";
            FormDL5.bAllowToggleToEnglish = true;
            MethodInfo toggle = typeof(FormDL5).GetMethod("menuItemLanguage_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            toggle.Invoke(form, new object[] { null, null });
            // Index 6 is the Setup caption: the first toggle shows it in Spanish, and the second
            // returns it to English.
            Assert.Equal(FormDL5.GetUsersLanguageText(6), form.Menu.MenuItems[1].Text);
            Assert.NotEqual("Setup...", form.Menu.MenuItems[1].Text);
            toggle.Invoke(form, new object[] { null, null });
            Assert.Equal("Setup...", form.Menu.MenuItems[1].Text);
            FormDL5.strUsersLanguage = FormDL5.strDisplayLanguage = "English";

            typeof(FormDL5).GetMethod("CleanUpAndThenExitApp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { false });
            // The join is bounded at five seconds, so a thread that never ends fails the test
            // instead of hanging it.
            Assert.True(powerThread.Join(5000));
            Assert.True(form.IsDisposed);
            FormDL5.bHasGPS = false;    // set from the hand-held by FormDL5(); the other tests' forms have no GPS
        }
    }
}
