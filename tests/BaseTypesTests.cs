/*
 * Tests the shared base types: change notification from ActivationData and DataField, a WinForms
 * binding that follows such a property, and the file log's line format. The assembly attribute
 * below applies to every test class in this test assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dradatia.Activation.Base;
using Dradatia.Applications.AMBILLeasyReader;
using Dradatia.Logging;
using Xunit;

// WinForms, serial ports and stand-in processes on Mono: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dradatia.Tests
{
    public class BaseTypesTests
    {
        [Fact]
        public void SetFieldRaisesOnceForAChangedValueAndNotForAnEqualOne()
        {
            var data = new ActivationData<object, object>();
            var raised = new List<string>();
            data.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Assigning the same value a second time must not raise the event, so the list holds
            // the name only once.
            data.ApplicationId = "2";
            data.ApplicationId = "2";

            Assert.Equal(new[] { "ApplicationId" }, raised);
        }

        [Fact]
        public void SetFieldWithAnExpressionNamesTheProperty()
        {
            var field = new DataField();
            var raised = new List<string>();
            field.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // DataField's setter names the property through an expression; the event must still
            // carry the plain name Value.
            field.Value = 3.0;

            Assert.Equal(new[] { "Value" }, raised);
        }

        [Fact]
        public void ABindingFollowsTheModelProperty()
        {
            var data = new ActivationData<object, object> { ApplicationId = "0" };
            using (var form = new System.Windows.Forms.Form())
            {
                var label = new System.Windows.Forms.Label();
                form.Controls.Add(label);
                label.DataBindings.Add("Text", data, "ApplicationId");
                // Showing the form gives the binding a live control to update.
                form.Show();

                data.ApplicationId = "2";

                Assert.Equal("2", label.Text);
            }
        }

        [Fact]
        public void FileLogWritesFormattedLinesAndTheExceptionMessage()
        {
            // The folder does not exist yet, so the log has to create the directories on the way
            // to the file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "log", "app.log");
            using (ILog log = new LogFactoryWindows().CreateFileConsoleLog(path))
            {
                log.Info("Imported '{0}' meters.", 3);
                log.Error("Error while saving file.", new IOException("disk full"));
                // A message with a placeholder but no arguments is written as it stands, not
                // formatted.
                log.Warn("{0} kept as it is");
            }

            string text = File.ReadAllText(path);
            Assert.Contains("[INFO] Imported '3' meters.", text);
            Assert.Contains("[ERROR] Error while saving file.", text);
            Assert.Contains("disk full", text);
            Assert.Contains("[WARN] {0} kept as it is", text);
        }
    }
}
