/*
 * Tests frmSetting, which shows a settings object in a property grid, and StringEditor. Edit opens
 * the form through Modal, hands its grid to a change callback, then presses a button or closes the
 * window. The tests then check the dialog result and whether the changes reached the settings
 * table or were undone. EditorService stands in for the grid's editor service, so the tests can
 * answer StringEditor's dialog.
 */
namespace ClinicCoreSetting.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Talmevik.Core.Setting;
    using Xunit;

    public class SettingsEditorTests : ClinicTest
    {
        private readonly AppointmentGlobalSetting _setting = AppointmentGlobalSetting.Instance;

        [Fact]
        public void EditorListsTheSettingsByCategoryAndOkSavesThem()
        {
            string[] formats = null;
            var result = Edit("btOK", grid =>
            {
                // Root climbs to the top item, so categories are found whichever item the grid
                // selected first.
                var category = Root(grid).GridItems.Cast<GridItem>().Single(i => i.Label == "Appointment setting");
                var nameFormat = category.GridItems.Cast<GridItem>().Single(i => i.Label == "Name format");
                // Name format offers its fixed choices through the property's type converter.
                formats = nameFormat.PropertyDescriptor.Converter.GetStandardValues().Cast<string>().ToArray();
                // Setting the value through the descriptor changes the instance as editing in the
                // grid would. OK must then store it under App_CheckNewPatientDays as the text 30.
                category.GridItems.Cast<GridItem>().Single(i => i.Label == "Days to check new patient").PropertyDescriptor.SetValue(_setting, 30);
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "Firstname Surname", "Surname, Firstname" }, formats);
            Assert.Equal("30", Sql("SELECT SettingValue FROM ClinicCoreSetting WHERE SettingName = 'App_CheckNewPatientDays'"));
        }

        [Theory]
        [InlineData("btCancel")]
        [InlineData(null)]
        public void EditorCancelOrCloseBoxBringsBackTheStoredValues(string button)
        {
            // Saved as true first. The callback sets it to false in memory, so Cancel or the close
            // box must bring the stored true back.
            _setting.App_ShowPatientPhone = true;
            _setting.Save();

            var result = Edit(button, grid => _setting.App_ShowPatientPhone = false);

            Assert.Equal(DialogResult.Cancel, result);
            Assert.True(_setting.App_ShowPatientPhone);
        }

        [Fact]
        public void StringEditorReturnsTheNewTextOnOkOnly()
        {
            var editor = new StringEditor();
            var service = new EditorService();

            // The service types new and presses the dialog's button, so the edit returns new. With
            // Press false the dialog closes unpressed and old comes back.
            var edited = editor.EditValue(null, service, "old");
            Assert.Equal("new", edited);
            service.Press = false;
            Assert.Equal("old", editor.EditValue(null, service, "old"));
        }

        /// <summary>
        /// Opens frmSetting on the appointment settings, lets change work on its grid, then presses
        /// the button, or with none closes the window as its close box does.
        /// </summary>
        private DialogResult Edit(string button, Action<PropertyGrid> change)
        {
            var result = DialogResult.None;
            // ShowDialog runs as Modal's action so that the timer can pass the form to the
            // callback; result is set inside the lambda.
            Modal(() => result = new frmSetting(_setting).ShowDialog(), form =>
            {
                change(Field<PropertyGrid>(form, "propertyGridEx1"));
                if (button == null)
                {
                    form.Close();
                }
                else
                {
                    Field<Button>(form, button).PerformClick();
                }
            });
            return result;
        }

        private static GridItem Root(PropertyGrid grid)
        {
            var item = grid.SelectedGridItem;
            // Only the grid's root item has no parent.
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            return item;
        }

        /// <summary>
        /// Shows the editor's dialog as the property grid would, types "new" and presses OK, or
        /// closes it without pressing.
        /// </summary>
        private class EditorService : IServiceProvider, IWindowsFormsEditorService
        {
            public bool Press = true;

            public object GetService(Type serviceType)
            {
                // Returns itself for any type requested, so the editor finds its
                // IWindowsFormsEditorService here.
                return this;
            }

            public DialogResult ShowDialog(Form dialog)
            {
                var result = DialogResult.None;
                Modal(() => result = dialog.ShowDialog(), form =>
                {
                    // Single fails the test unless the dialog has exactly one TextBox and one
                    // Button.
                    form.Controls.OfType<TextBox>().Single().Text = "new";
                    if (Press)
                    {
                        form.Controls.OfType<Button>().Single().PerformClick();
                    }
                    form.Close();
                });
                return result;
            }

            public void CloseDropDown()
            {
            }

            public void DropDownControl(Control control)
            {
            }
        }
    }
}
