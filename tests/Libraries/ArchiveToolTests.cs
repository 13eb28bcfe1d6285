using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests.Libraries
{
    public class ArchiveToolTests
    {
        private static int Run(StringWriter output, params string[] args)
        {
            // NonPublic is included so a private Main is also found. Main must take string[] and
            // return int.
            MethodInfo main = Assembly.Load("ArchiveTool").GetType("ArchiveTool.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            // Console.Out is process-wide, so it is restored in finally even if Main throws.
            TextWriter old = Console.Out;
            Console.SetOut(output);
            try { return (int)main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(old); }
        }

        [Fact]
        public void ArchiveThenUnarchiveGivesBackTheSameFiles()
        {
            // A fresh folder per run keeps runs from seeing each other's files.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string source = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "first");
            // Bytes 0 and 255 check that binary content survives unchanged.
            File.WriteAllBytes(Path.Combine(source, "sub", "b.bin"), new byte[] { 1, 2, 3, 0, 255 });
            string archive = Path.Combine(root, "out.zip");
            string target = Path.Combine(root, "dst");

            Assert.Equal(0, Run(new StringWriter(), "-a", source, archive));
            Assert.Equal(0, Run(new StringWriter(), "-u", archive, target));

            Assert.Equal("first", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal(new byte[] { 1, 2, 3, 0, 255 }, File.ReadAllBytes(Path.Combine(target, "sub", "b.bin")));
            // The folder is removed only when all asserts pass.
            Directory.Delete(root, true);
        }

        [Fact]
        public void MissingSourceFolderGivesMinusOneAndItsMessage()
        {
            StringWriter output = new StringWriter();
            Assert.Equal(-1, Run(output, "-a", "/no/such/folder", "x.zip"));
            // Matched literally, so the message wording must stay as is.
            Assert.Contains("Directory /no/such/folder does not exists", output.ToString());
        }

        [Fact]
        public void WrongArgumentCountPrintsTheUsage()
        {
            StringWriter output = new StringWriter();
            // One argument instead of three gives -1 and the usage text.
            Assert.Equal(-1, Run(output, "-a"));
            Assert.Contains("Usage: ArchiveTool operation", output.ToString());
        }
    }
}
