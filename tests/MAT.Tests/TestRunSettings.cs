using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

// WinForms under Mono draws text through libgdiplus/pango, which is not safe on two threads at
// once: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: MAT.Tests.ShippedFiles]

namespace MAT.Tests
{
	/// <summary>
	/// Each test starts with the program folder's userdb\ and database\ as shipped (the build copies
	/// them afresh): what a test saves there (accounts, toolbar layout, ...) does not reach the next.
	/// </summary>
	public sealed class ShippedFilesAttribute : Xunit.Sdk.BeforeAfterTestAttribute
	{
		private static Dictionary<string, byte[]> shipped;

		public override void Before(MethodInfo methodUnderTest)
		{
			string[] folders = { Path.Combine(Host.AppDir, "userdb"), Path.Combine(Host.AppDir, "database") };
			if (shipped == null)
			{
				shipped = folders.Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*", SearchOption.AllDirectories))
					.ToDictionary(f => f, File.ReadAllBytes);
				return;
			}
			foreach (string file in folders.Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*", SearchOption.AllDirectories)))
			{
				if (!shipped.ContainsKey(file)) File.Delete(file);
			}
			foreach (KeyValuePair<string, byte[]> file in shipped)
			{
				if (!File.Exists(file.Key) || !File.ReadAllBytes(file.Key).SequenceEqual(file.Value)) File.WriteAllBytes(file.Key, file.Value);
			}
		}
	}
}
