/*
 * Drives FormSettings through reflection on its private controls and click handlers, then checks
 * what a fresh AppRegistry reads back and what FormDL5's text lookups return. Get and Pick reach
 * non-public instance members by name, and Stored collects the six stored settings in a fixed
 * order that the expected arrays must follow. The first test saves, reopens and cancels; the
 * second sets FormDL5's static language strings and compares the lookup tables index by index.
 * Both reset the shared statics to English in finally, because every later test sees them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DL5m;
using Xunit;

namespace DL5m.Tests
{
    public class SettingsTests
    {
        private static T Get<T>(FormSettings form, string name)
        {
            // GetField returns null for a name that is not a private instance field, so a
            // misspelled control name fails here with a NullReferenceException rather than a clear
            // assertion.
            return (T)typeof(FormSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Pick(FormSettings form, string handler)
        {
            // The two nulls fill the sender and EventArgs parameters of a standard event handler,
            // so the invoked handler must not dereference either.
            typeof(FormSettings).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        private static object[] Stored()
        {
            // Each call builds its own AppRegistry; the order of this array is the order that the
            // expected array in the test must use.
            AppRegistry reg = new AppRegistry();
            return new object[] { reg.strUsersLanguage, reg.strDisplayLanguage, reg.bAllowToggleToEnglish, reg.PressureUnitInx, reg.TempUnitInx, reg.bCalibrationReminderOff };
        }

        [Fact]
        public void SaveStoresTheChoicesTheNextOpenShowsThemAndCancelKeepsThem()
        {
            try
            {
                FormSettings form = new FormSettings();
                // Show raises the form's Load event, so the controls hold the stored settings
                // before the test overwrites them.
                form.Show();
                Get<ComboBox>(form, "comboBoxLanguages").Text = "Русский";
                Get<CheckBox>(form, "checkBoxAllowEnglishToggle").Checked = true;
                Get<RadioButton>(form, "radioButtonMPa").Checked = true;
                Get<RadioButton>(form, "radioButtonDegreesC").Checked = true;
                Get<CheckBox>(form, "checkBoxCalibReminder").Checked = false;
                Pick(form, "menuItemSave_Click");
                // In order: user language, display language, English toggle, pressure index 3 from
                // the MPa button, temperature index 1 from °C, and true for reminder-off because
                // the reminder box was unchecked.
                object[] saved = { "Русский", "Русский", true, 3, 1, true };
                Assert.Equal(saved, Stored());
                // Index 2 is the Settings caption, so saving has switched the display language to
                // Russian as well.
                Assert.Equal("Параметры", FormDL5.GetDisplayText(2));

                // A second form checks that opening loads the saved choices back into the
                // controls.
                form = new FormSettings();
                form.Show();
                Assert.True(Get<RadioButton>(form, "radioButtonMPa").Checked && Get<RadioButton>(form, "radioButtonDegreesC").Checked);
                Assert.Equal("Русский", Get<ComboBox>(form, "comboBoxLanguages").Text);
                Assert.False(Get<CheckBox>(form, "checkBoxCalibReminder").Checked);
                Get<RadioButton>(form, "radioButtonBAR").Checked = true;
                Get<ComboBox>(form, "comboBoxLanguages").Text = "Español";
                // Two controls changed and then Cancel: the stored values must still equal the
                // saved ones.
                Pick(form, "menuItemCancel_Click");
                Assert.Equal(saved, Stored());
            }
            finally
            {
                // Resets both the registry and FormDL5's statics, so later tests start from
                // English and unit index 0 even if an assertion failed.
                AppRegistry reg = FormDL5.appRegistry;
                reg.strUsersLanguage = reg.strDisplayLanguage = FormDL5.strUsersLanguage = FormDL5.strDisplayLanguage = "English";
                reg.bAllowToggleToEnglish = FormDL5.bAllowToggleToEnglish = false;
                reg.PressureUnitInx = reg.TempUnitInx = 0;
                reg.bCalibrationReminderOff = false;
            }
        }

        // Every table has the same 294 slots; the untranslated texts at the end sit at the same index in each.
        [Theory]
        [InlineData("English", "Settings")]
        [InlineData("Español", "Ajustes")]
        [InlineData("Português", "Ajustes")]
        [InlineData("Русский", "Параметры")]
        [InlineData("简体中文", "设置")]
        public void LookupsReadTheChosenTableIndexByIndex(string language, string settings)
        {
            FormDL5.strUsersLanguage = FormDL5.strDisplayLanguage = language;
            try
            {
                Assert.Equal(settings, FormDL5.GetDisplayText(2));
                // With both language strings equal, the user-language lookup and the display
                // lookup must read the same table at every index.
                for (int i = 0; i < 294; i++)
                {
                    Assert.Equal(FormDL5.GetUsersLanguageText(i), FormDL5.GetDisplayText(i));
                }
                // Slots 287 to 293 are the untranslated entries, which hold the English text in
                // every table.
                for (int i = 287; i < 294; i++)
                {
                    Assert.Equal(FormDL5.GetEnglishText(i), FormDL5.GetDisplayText(i));
                }
                // A table of 294 slots makes 294 one past the end.
                Assert.Throws<IndexOutOfRangeException>(() => FormDL5.GetDisplayText(294));
                // With only the display language set back to English, GetDisplayText follows it
                // while GetUsersLanguageText still reads the chosen table.
                FormDL5.strDisplayLanguage = "English";
                Assert.Equal(new[] { "Settings", settings }, new[] { FormDL5.GetDisplayText(2), FormDL5.GetUsersLanguageText(2) });
            }
            finally
            {
                FormDL5.strUsersLanguage = FormDL5.strDisplayLanguage = "English";
            }
        }
    }
}
