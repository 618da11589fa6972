/*
 * Tests MlNetScanner.Unit, which exchanges WinForms ListViewItem and TreeNode objects as base64
 * BinaryFormatter text passed through string pointers. The unit keeps a current and a root tree
 * node for navigation, and it extracts and compiles resource files. Its entry points report
 * success as WordBool.MaxValue and failure as WordBool.MinValue, with the failure message
 * available from GetLastError.
 */
using System;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;
using Unit = MlNetScanner.Unit;
using WordBool = Borland.Delphi.System.WordBool;

public class MlNetScannerTests {
    /// <summary>
    /// Every string crosses as the same pointer form that the unit's entry points take and return.
    /// </summary>
    static IntPtr Bstr(string s) => Unit.StringToPtr(s);
    static string Str(IntPtr p) => Unit.PtrToString(p);

    /// <summary>
    /// Produces the base64 text that the Set...Data entry points expect and that the Get...Data
    /// entry points return.
    /// </summary>
    static string Serialized(object o) {
        MemoryStream m = new MemoryStream();
        new BinaryFormatter().Serialize(m, o);
        return Convert.ToBase64String(m.ToArray());
    }

    static object Deserialized(IntPtr p) =>
        new BinaryFormatter().Deserialize(new MemoryStream(Convert.FromBase64String(Str(p))));

    /// <summary>
    /// Each call gets a fresh random directory, so tests never share files.
    /// </summary>
    static string TempDir() {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void ListViewItemSubItemsAreReadAndChanged() {
        // The item's own text counts as subitem 0, so "one" and "two" give a count of 2, with
        // "two" at index 1.
        Unit.SetListViewItemData(Bstr(Serialized(new ListViewItem(new[] { "one", "two" }))));
        Assert.Equal(2, Unit.GetListViewItemSubItemCount());
        Assert.Equal("two", Str(Unit.GetListViewItemSubItem(1)));
        Unit.SetListViewItemSubItem(1, Bstr("zwei"));
        ListViewItem back = (ListViewItem)Deserialized(Unit.GetListViewItemData());
        Assert.Equal("zwei", back.SubItems[1].Text);
    }

    [Fact]
    public void TreeNodeIsRenamedAndWalked() {
        Unit.SetTreeNodeData(Bstr(Serialized(new TreeNode("root"))));
        Unit.SetTreeNodeText(Bstr("top"));
        Assert.Equal("top", ((TreeNode)Deserialized(Unit.GetTreeNodeData())).Text);

        // Mono drops children on deserializing, so a tree with children comes in through the fields.
        TreeNode root = new TreeNode("a", new[] { new TreeNode("b", new[] { new TreeNode("c") }) });
        Unit.rootTreeNode = Unit.currentTreeNode = root;
        // Two steps into child 0 walk a to b to c, where IsRootNode is false. The parent of c is
        // b, which has one child, and SetRootNode returns to a.
        Unit.SetSubNode(0);
        Unit.SetSubNode(0);
        Assert.Equal("c", Str(Unit.GetTreeNodeText()));
        Assert.Equal(WordBool.MinValue, Unit.IsRootNode());
        Unit.SetParentNode();
        Assert.Equal(1, Unit.GetTreeNodeCount());
        Unit.SetRootNode();
        Assert.Equal(WordBool.MaxValue, Unit.IsRootNode());
    }

    [Fact]
    public void ResourcesAreExtractedToResxAndCompiledBack() {
        string dir = TempDir();
        // The test assembly's own resources are extracted, and a Sample.resx holding a Greeting
        // entry is expected among them.
        Assert.Equal(WordBool.MaxValue, Unit.ExtractResourceFiles(Bstr(typeof(MlNetScannerTests).Assembly.Location), Bstr(dir)));
        string resx = Path.Combine(dir, "Sample.resx");
        // Compiling writes a .resources file beside the .resx, whose raw Greeting bytes should
        // contain "Hello".
        Assert.Equal(WordBool.MaxValue, Unit.CompileResxFile(Bstr(resx)));
        using (ResourceReader reader = new ResourceReader(Path.ChangeExtension(resx, ".resources"))) {
            reader.GetResourceData("Greeting", out _, out byte[] data);
            Assert.Contains("Hello", System.Text.Encoding.UTF8.GetString(data));
        }
    }

    [Fact]
    public void FailedExtractAndCompileSetTheResultAndTheError() {
        string missing = Path.Combine(TempDir(), "missing");
        // A missing input returns MinValue, and GetLastError's message names the missing path.
        Assert.Equal(WordBool.MinValue, Unit.ExtractResourceFiles(Bstr(missing + ".dll"), Bstr("")));
        Assert.Contains("missing.dll", Str(Unit.GetLastError()));
        Assert.Equal(WordBool.MinValue, Unit.CompileResxFile(Bstr(missing + ".resx")));
        Assert.Contains("missing.resx", Str(Unit.GetLastError()));
    }
}
