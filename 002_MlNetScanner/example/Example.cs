// Plays the part of MlNetScanner's native caller: every string crosses as a BSTR pointer.
// Usage: Example.exe <assembly with resources> <output folder> <a.png;b.png> <text> <text>...
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WordBool = Borland.Delphi.System.WordBool;
using Unit = MlNetScanner.Unit;

static class Example {
    static IntPtr Bstr(string s) => Unit.StringToPtr(s);
    static string Str(IntPtr p) => Unit.PtrToString(p);

    /// <summary>
    /// Gives the base64 text of the BinaryFormatter serialization of o, the form that
    /// Unit.SetListViewItemData and Unit.SetTreeNodeData take below.
    /// </summary>
    static string Serialized(object o) {
        MemoryStream m = new MemoryStream();
        new BinaryFormatter().Serialize(m, o);
        return Convert.ToBase64String(m.ToArray());
    }

    /// <summary>
    /// A call counts as a success only when it returned WordBool.MaxValue; any other value prints
    /// the text that Unit.GetLastError gives back.
    /// </summary>
    static void Report(string call, WordBool ok) =>
        Console.WriteLine(call + ": " + (ok == WordBool.MaxValue ? "ok" : "failed: " + Str(Unit.GetLastError())));

    /// <summary>
    /// Catches and prints an exception so that the steps after a throwing call still run.
    /// </summary>
    static void Try(string call, Action act) {
        try { act(); }
        catch (Exception e) { Console.WriteLine(call + ": " + e.GetType().Name + ": " + e.Message); }
    }

    static void Main(string[] args) {
        // The texts are the arguments from the fourth on. With fewer than three arguments the
        // length is negative and the array can't be made, and with no text at all texts[0] further
        // down throws.
        string[] texts = new string[args.Length - 3];
        Array.Copy(args, 3, texts, 0, texts.Length);

        Unit.SetListViewItemData(Bstr(Serialized(new ListViewItem(texts))));
        for (int i = 0; i < Unit.GetListViewItemSubItemCount(); i++) {
            string text = Str(Unit.GetListViewItemSubItem(i));
            // Writing the upper-cased text and reading it back shows whether the sub-item was
            // replaced, as in "abc -> ABC".
            Unit.SetListViewItemSubItem(i, Bstr(text.ToUpper()));
            Console.WriteLine("list item " + i + ": " + text + " -> " + Str(Unit.GetListViewItemSubItem(i)));
        }
        Console.WriteLine("list item data: " + Str(Unit.GetListViewItemData()).Length + " base64 characters");

        TreeNode root = new TreeNode(texts[0]);
        for (int i = 1; i < texts.Length; i++) root.Nodes.Add(texts[i]);
        Unit.SetTreeNodeData(Bstr(Serialized(root)));
        Console.WriteLine("tree root: " + Str(Unit.GetTreeNodeText()) + ", " + Unit.GetTreeNodeCount() + " sub-nodes after deserializing");
        Unit.SetTreeNodeText(Bstr("renamed " + texts[0]));
        Console.WriteLine("tree data: " + Str(Unit.GetTreeNodeData()).Length + " base64 characters");
        // Assigning both static fields points the navigation calls at the tree built above, with
        // its root as the current node.
        Unit.rootTreeNode = Unit.currentTreeNode = root;
        for (int i = 0; i < Unit.GetTreeNodeCount(); i++) {
            Unit.SetSubNode(i);
            Console.WriteLine("tree sub-node " + i + ": " + Str(Unit.GetTreeNodeText()) + ", root: " + (Unit.IsRootNode() == WordBool.MaxValue));
            // Going back to the parent after each step lets SetSubNode(i) pick the next sibling
            // from the root.
            Unit.SetParentNode();
        }
        Unit.SetRootNode();
        Console.WriteLine("back at the root: " + (Unit.IsRootNode() == WordBool.MaxValue));

        Try("ImageFilesToString", () => {
            // args[2] holds the image paths joined by ';'. The returned pointer goes straight back
            // into StringToImageFiles for the reverse trip.
            IntPtr images = Unit.ImageFilesToString(Bstr(args[2]));
            Console.WriteLine("images: " + Str(images).Length + " base64 characters");
            Console.WriteLine("image files: " + Str(Unit.StringToImageFiles(images)));
        });

        Report("ExtractResourceFiles", Unit.ExtractResourceFiles(Bstr(args[0]), Bstr(args[1])));
        foreach (string resx in Directory.GetFiles(args[1], "*.resx"))
            Report("CompileResxFile " + Path.GetFileName(resx), Unit.CompileResxFile(Bstr(resx)));
        // A path that does not exist takes Report down its failure branch.
        Report("ExtractResourceFiles of a missing file", Unit.ExtractResourceFiles(Bstr(args[0] + ".missing"), Bstr(args[1])));
    }
}
