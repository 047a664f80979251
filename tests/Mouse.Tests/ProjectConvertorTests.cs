/*
 * Runs ProjectConvertor's `Main` through reflection on project files in a temporary folder owned
 * by each test instance. Console output is captured so each test can check the exit code, the
 * message and the file left behind. A binary-serialized project must be rewritten in place as XML
 * that DeserializationHelper reads back with the same values, and a second run over that XML must
 * also succeed. A missing, unreadable or unconvertible file must give exit code 1 and leave the
 * file unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Mouse;
using Xunit;

namespace Mouse.Tests
{
    public class ProjectConvertorTests : IDisposable
    {
        /// <summary>
        /// The folder name includes a new GUID for each instance, and `Dispose` removes it with
        /// everything in it.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "mse-" + Guid.NewGuid().ToString("N"));

        public ProjectConvertorTests()
        {
            Directory.CreateDirectory(mDir);
        }

        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        private static int Convert(string file, out string output)
        {
            // `Main` is looked up whether public or not; the cast below needs it to return an int
            // exit code.
            MethodInfo main = Assembly.Load("ProjectConvertor").GetType("ProjectConvertor.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            // Console output is redirected so the converter's messages can be checked.
            Console.SetOut(writer);
            try
            {
                // The outer array is the argument list for `Invoke` and the inner one is `Main`'s
                // `args`, so the converter gets a single path.
                return (int)main.Invoke(null, new object[] { new[] { file } });
            }
            finally
            {
                // Restoring the console and reading the output happen in `finally`, so both run
                // even if `Main` throws through `Invoke`.
                Console.SetOut(console);
                output = writer.ToString();
            }
        }

        [Fact]
        public void BinaryProjectConvertsToXmlThatReadsBack()
        {
            ProjectInfo project = new ProjectInfo();
            // The project is filled with values of several kinds (a password, a TimeSpan, a schema
            // list, a filter and a status entry in the Hashtable) so the read-back can check each
            // survives the conversion.
            project.CaptureServerInfo.Connection.ConnInfo = new ConnectParams { Login = "SCOTT", Password = "tiger", Database = "ORCL", UseTNS = true };
            CaptureOptions options = project.Capture_Options;
            options.TraceNamePatters = "CAP1";
            options.UseFGA = true;
            options.StopCaptureAfter = new TimeSpan(1, 15, 0);
            options.PerfstatPassword = "perfstat";
            options.ChoosenSchemas.Add(new Schema("HR"));
            options.CaptureFilter.Add(new FilterItem(new Mouse.Attribute(CaptureFilerInd.Module), new Condition(ConditionInd.Like), "SQL%"));
            DateTime started = new DateTime(2026, 12, 1, 10, 30, 0);
            // `Param_3` holds a DateTime, which the read-back must return equal.
            project.LastPassedProjectInfo["STATUS_CAPTURE"] = new ProjectState(1, "CAPTURING", 2, started);
            string file = Path.Combine(mDir, "cap1.mse");
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, project);

            string output;
            Assert.Equal(0, Convert(file, out output));
            Assert.Contains(file + " convert successfully.", output);
            // The converted text replaces the binary file under the same path.
            Assert.StartsWith("<?xml", File.ReadAllText(file));

            ProjectInfo read = DeserializationHelper.GetProjectInfoFromFile(file);
            Assert.Equal("CAP1", read.Capture_Options.TraceNamePatters);
            Assert.True(read.Capture_Options.UseFGA);
            Assert.Equal(new TimeSpan(1, 15, 0), read.Capture_Options.StopCaptureAfter);
            Assert.Equal("perfstat", read.Capture_Options.PerfstatPassword);
            Assert.Equal("tiger", read.CaptureServerInfo.Connection.ConnInfo.Password);
            Assert.Equal("HR", read.Capture_Options.ChoosenSchemas.Single().Name);
            FilterItem filter = read.Capture_Options.CaptureFilter.Single();
            Assert.Equal(CaptureFilerInd.Module, filter.Attribute.Filter);
            Assert.Equal(ConditionInd.Like, filter.Condition.Filter);
            Assert.Equal("SQL%", filter.Value);
            ProjectState status = (ProjectState)read.LastPassedProjectInfo["STATUS_CAPTURE"];
            Assert.Equal("CAPTURING", status.Param_1);
            Assert.Equal(started, status.Param_3);
            // After the read-back, CaptureStatus holds one entry named after the Hashtable key
            // STATUS_CAPTURE.
            Assert.Equal("STATUS_CAPTURE", read.Capture_Options.CaptureStatus.Single().ParaName);

            // Running again on the XML file must still exit 0 and keep the password, so the
            // converter accepts its own output.
            Assert.Equal(0, Convert(file, out output));
            Assert.Equal("tiger", DeserializationHelper.GetProjectInfoFromFile(file).CaptureServerInfo.Connection.ConnInfo.Password);
        }

        [Fact]
        public void FailedConversionKeepsTheFile()
        {
            ProjectInfo project = new ProjectInfo();
            // A filter attribute given the raw value 99 makes conversion fail, which exercises the
            // failure path.
            project.Capture_Options.CaptureFilter.Add(new FilterItem(new Mouse.Attribute((CaptureFilerInd)99), new Condition(ConditionInd.Like), "SQL%"));
            string file = Path.Combine(mDir, "cap2.mse");
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, project);
            // The original bytes are kept so the test can prove a failed run writes nothing.
            byte[] before = File.ReadAllBytes(file);

            string output;
            Assert.Equal(1, Convert(file, out output));
            Assert.Contains("Convert mse file format failed", output);
            Assert.Equal(before, File.ReadAllBytes(file));
        }

        [Fact]
        public void MissingOrUnreadableFileExitsWithOne()
        {
            string output;
            string missing = Path.Combine(mDir, "none.mse");
            Assert.Equal(1, Convert(missing, out output));
            Assert.Contains("does not exist", output);

            string garbage = Path.Combine(mDir, "garbage.mse");
            File.WriteAllText(garbage, "not a project");
            // Text that is not a serialized project fails to load with its own message, and the
            // file stays as it was.
            Assert.Equal(1, Convert(garbage, out output));
            Assert.Contains("Could not retrieve project information", output);
            Assert.Equal("not a project", File.ReadAllText(garbage));
        }
    }
}
