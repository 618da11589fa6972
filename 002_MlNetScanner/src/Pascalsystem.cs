/*
 * Exposes WinForms list view items, tree nodes, image lists and .NET resource files to a caller
 * that passes strings as pointers, integers as indexes and WordBool values as flags. Strings cross
 * as BSTRs, and whole objects cross as Base64 text of a BinaryFormatter stream. Tree access keeps
 * state: SetTreeNodeData loads a root and makes it current, SetSubNode, SetParentNode and
 * SetRootNode move that cursor, and the text and count methods read it. The list view methods all
 * act on the one item last loaded by SetListViewItemData. The two resource methods report failure
 * as a zero WordBool and keep the exception text in error for GetLastError.
 */
namespace MlNetScanner {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Reflection;
  using System.IO;
  using System.Resources;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization.Formatters.Binary;
  using Borland.Delphi.System;
  public class Unit {
    /// <summary>
    /// Text of the last exception caught by ExtractResourceFiles or CompileResxFile, read back
    /// through GetLastError; a later success does not clear it.
    /// </summary>
    public static string error;
    /// <summary>
    /// The one item the sub-item methods work on; it is null until SetListViewItemData runs, so
    /// sub-item calls made before then throw.
    /// </summary>
    public static ListViewItem listViewItm;
    /// <summary>
    /// Cursor into the loaded tree, moved by the navigation methods and read by the text and count
    /// methods.
    /// </summary>
    public static TreeNode currentTreeNode;
    public static TreeNode rootTreeNode;
    
    /// <summary>
    /// Runs the Delphi system unit's class constructor first, then clears the shared item and node
    /// references through MlNetScanner.
    /// </summary>
    static Unit() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      MlNetScanner();
    }
    
    /// <summary>
    /// Each string this class returns to the caller is handed over here as a newly allocated BSTR.
    /// </summary>
    public static IntPtr StringToPtr([In()] string value) => Marshal.StringToBSTR(value);
    
    /// <summary>
    /// Reads a null-terminated UTF-16 string, so it also accepts the BSTRs made by StringToPtr.
    /// </summary>
    public static string PtrToString(IntPtr value) => Marshal.PtrToStringUni(value);
    
    public static IntPtr GetLastError() => StringToPtr(error);
    
    public static int GetListViewItemSubItemCount() => listViewItm.SubItems.Count;
    
    /// <summary>
    /// Index i is zero-based, and SubItems[0] holds the item's own text.
    /// </summary>
    public static IntPtr GetListViewItemSubItem(int i) => StringToPtr(listViewItm.SubItems[i].Text);
    
    public static void SetListViewItemSubItem(int i, IntPtr value) => listViewItm.SubItems[i].Text = PtrToString(value);
    
    /// <summary>
    /// Expects the format GetListViewItemData produces and replaces the current item with the
    /// decoded copy.
    /// </summary>
    public static void SetListViewItemData(IntPtr value) {
      MemoryStream stream = new MemoryStream(Convert.FromBase64String(PtrToString(value)));
      BinaryFormatter formatter = new BinaryFormatter();
      listViewItm = ((ListViewItem)(formatter.Deserialize(stream)));
    }
    
    public static IntPtr GetListViewItemData() {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter formatter = new BinaryFormatter();
      formatter.Serialize(stream, listViewItm);
      // GetBuffer can be longer than the data written, so only the first Position bytes are
      // encoded; for 300 bytes in a 512-byte buffer, only the 300 bytes become 400 Base64
      // characters.
      return StringToPtr(Convert.ToBase64String(stream.GetBuffer(), 0, ((int)(stream.Position))));
    }
    
    public static IntPtr GetTreeNodeText() => StringToPtr(currentTreeNode.Text);
    
    public static void SetTreeNodeText(IntPtr value) => currentTreeNode.Text = PtrToString(value);
    
    public static int GetTreeNodeCount() => currentTreeNode.Nodes.Count;
    
    /// <summary>
    /// Valid indexes run from 0 to GetTreeNodeCount minus 1; any other index throws and leaves the
    /// cursor unchanged.
    /// </summary>
    public static void SetSubNode(int i) => currentTreeNode = currentTreeNode.Nodes[i];
    
    /// <summary>
    /// At a node with no parent the cursor becomes null, and later cursor calls fail until
    /// SetRootNode, so callers test IsRootNode first.
    /// </summary>
    public static void SetParentNode() => currentTreeNode = currentTreeNode.Parent;
    
    public static void SetRootNode() => currentTreeNode = rootTreeNode;
    
    /// <summary>
    /// Gives -1 for true and 0 for false; the static object.Equals also returns true when both
    /// references are null, as before any tree is loaded.
    /// </summary>
    public static WordBool IsRootNode() => object.Equals(currentTreeNode, rootTreeNode) 
                    ? WordBool.MaxValue : WordBool.MinValue;
    
    /// <summary>
    /// Replaces the whole tree and resets the cursor to its root, so earlier navigation is lost.
    /// </summary>
    public static void SetTreeNodeData(IntPtr value) {
      MemoryStream stream = new MemoryStream(Convert.FromBase64String(PtrToString(value)));
      BinaryFormatter formatter = new BinaryFormatter();
      rootTreeNode = ((TreeNode)(formatter.Deserialize(stream)));
      currentTreeNode = rootTreeNode;
    }
    
    public static IntPtr GetTreeNodeData() {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter formatter = new BinaryFormatter();
      // Writes from the root, not the cursor, so text changed anywhere through SetTreeNodeText is
      // included.
      formatter.Serialize(stream, rootTreeNode);
      return StringToPtr(Convert.ToBase64String(stream.GetBuffer(), 0, ((int)(stream.Position))));
    }
    
    /// <summary>
    /// Loads each path in a semicolon-separated list into an image list and returns that list's
    /// ImageStream as Base64.
    /// </summary>
    public static IntPtr ImageFilesToString(IntPtr fileNamesPtr) {
      int semicolonPos;
      ImageList imageList;
      MemoryStream memStream;
      string fileNames = PtrToString(fileNamesPtr);
            imageList = new ImageList();
            System.Collections.Generic.List<Image> images = new System.Collections.Generic.List<Image>();
            // One path is taken per pass: for "a.png;b.png" the first pass takes a.png and leaves
            // b.png, and the second finds no semicolon, takes b.png and empties the string.
            while ((fileNames.Length > 0)) {
                semicolonPos = fileNames.IndexOf(';');
                string fileName;
                if ((semicolonPos >= 0)) {
                    fileName = fileNames.Substring(0, semicolonPos);
                    fileNames = fileNames.Remove(0, (semicolonPos + 1));
                }
                else {
                    fileName = fileNames;
                    fileNames = "";
                }
                images.Add(Image.FromFile(fileName));
                imageList.Images.Add(images[images.Count - 1]);
            }
            memStream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the ImageStream is written, which is exactly what StringToImageFiles assigns
            // back.
            formatter.Serialize(memStream, imageList.ImageStream);
            // The list has copied the images once its stream is written: release them and their files.
            foreach (Image image in images) image.Dispose();
            imageList.Dispose();
            return StringToPtr(Convert.ToBase64String(memStream.GetBuffer(), 0, ((int)(memStream.Position))));
        }
        
        /// <summary>
        /// Reverses ImageFilesToString: each decoded image goes to a new temporary file, and the
        /// paths come back joined by semicolons, or as an empty string for an empty list.
        /// </summary>
        public static IntPtr StringToImageFiles(IntPtr value) {
            ImageList imageList;
            int lastIndex;
            int i;
            Image image;
            string fileName;
            string fileNames;
            imageList = new ImageList();
            MemoryStream sMem = new MemoryStream(Convert.FromBase64String(PtrToString(value)));
            BinaryFormatter formatter = new BinaryFormatter();
            imageList.ImageStream = ((ImageListStreamer)(formatter.Deserialize(sMem)));
            fileNames = "";
            lastIndex = (imageList.Images.Count - 1);
            for (i = 0; (i <= lastIndex); i = (i + 1)) {
                image = imageList.Images[i];
                fileName = Path.GetTempFileName();
                // The temporary files are not deleted here; the caller owns them.
                image.Save(fileName);
                image.Dispose();
                // The separator goes only between paths, so there is no leading or trailing
                // semicolon.
                if ((fileNames.Length > 0)) fileNames = (fileNames + ";");
                fileNames = (fileNames + fileName);
            }
            return StringToPtr(fileNames);
        }
        
        /// <summary>
        /// Loads the assembly at fileName and writes each embedded .resources stream as a .resx
        /// file in outputDir, or beside the assembly when outputDir is empty.
        /// </summary>
        public static WordBool ExtractResourceFiles(IntPtr fileNamePtr, IntPtr outputDirPtr) {
            string fileName;
            string outputDir;
            Assembly asm;
            ResXResourceWriter resFile;
            WordBool result;
            try {
                fileName = PtrToString(fileNamePtr);
                outputDir = PtrToString(outputDirPtr);
                asm = Assembly.LoadFrom(fileName);
                if ((string.Compare(outputDir, "") == 0)) outputDir = Path.GetDirectoryName(fileName);
                string[] resHeap;
                int resTotal;
                int nri;
                resHeap = asm.GetManifestResourceNames();
                // resTotal is the last index, or -1 when there are no names, so the loop body is
                // skipped.
                for (resTotal = ((resHeap != null) ? (resHeap.Length - 1) : -1), nri = 0; (nri <= resTotal); nri = (nri + 1)) {
                    string resName;
                    Stream resStream;
                    resName = resHeap[nri];
                    resStream = asm.GetManifestResourceStream(resName);
                    BinaryReader resReader = new BinaryReader(resStream);
                    // The first four bytes decide the kind: only streams starting with
                    // ResourceManager.MagicNumber are .resources data, and other embedded files
                    // are skipped. A stream shorter than four bytes makes ReadInt32 throw, which
                    // ends the whole extraction with false.
                    int resType = resReader.ReadInt32();
                    if ((resType == ResourceManager.MagicNumber)) {
                        // Rewinds past the header just read so ResourceReader sees the whole
                        // stream.
                        resStream.Seek(0, SeekOrigin.Begin);
                        ResourceReader resSet = new ResourceReader(resStream);
                        // For a resource named Form1.resources the output is outputDir\Form1.resx.
                        resFile = new ResXResourceWriter(((((outputDir + "\\") 
                                        + Path.ChangeExtension(resName, ".resx")))));
                        System.Collections.IDictionaryEnumerator resEnum = resSet.GetEnumerator();
                        while (resEnum.MoveNext()) {
                            // A value the writer rejects is dropped, and the remaining entries are
                            // still written.
                            try {
                                resFile.AddResource(resEnum.Key.ToString(), resEnum.Value);
                            }
                            catch (Exception E2) {
                                Borland.Delphi.System.Unit.CurrentException = E2;
                                Borland.Delphi.System.Unit.CurrentException = null;
                            }
                        }
                        resFile.Generate();
                        resFile.Close();
                    }
                }
                // -1 means every .resources stream in the assembly was converted.
                result = WordBool.MaxValue;
            }
            catch (Exception e) {
                Borland.Delphi.System.Unit.CurrentException = e;
                error = e.ToString();
                result = WordBool.MinValue;
                Borland.Delphi.System.Unit.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Compiles a .resx file to a binary .resources file of the same name in the same folder,
        /// so Form1.resx gives Form1.resources.
        /// </summary>
        public static WordBool CompileResxFile(IntPtr fileNamePtr) {
            ResourceWriter resFile;
            WordBool result;
            ResXResourceReader resxFile;
            try {
                string fileName;
                System.Collections.IDictionaryEnumerator resEnum;
                fileName = PtrToString(fileNamePtr);
                resxFile = new ResXResourceReader(fileName);
                // The writer is closed even when the resx file or an entry in it fails.
                using (resFile = new ResourceWriter(Path.ChangeExtension(fileName, ".resources"))) {
                    resEnum = resxFile.GetEnumerator();
                    while (resEnum.MoveNext()) {
                        resFile.AddResource(resEnum.Key.ToString(), resEnum.Value);
                    }
                    resFile.Generate();
                    resFile.Close();
                }
                result = WordBool.MaxValue;
            }
            catch (Exception E) {
                Borland.Delphi.System.Unit.CurrentException = E;
                error = E.ToString();
                result = WordBool.MinValue;
                Borland.Delphi.System.Unit.CurrentException = null;
            }
            return result;
        }
        
        /// <summary>
        /// Resets the shared references; the static constructor calls it, and a later call drops
        /// any loaded item and tree while leaving error as it is.
        /// </summary>
        public static void MlNetScanner() {
            listViewItm = null;
            currentTreeNode = null;
            rootTreeNode = null;
        }
  }
}
namespace Borland.Delphi.System {
    public interface ITextDeviceFactory
    {
        int Open(Text t, ushort Mode);

        int Close(Text t);
    }

    public interface IProxySystemSupport
    {
        bool GetMethodAddress([TAliasType(typeof(TClass))] global::System.Type AClass, [global::System.Runtime.InteropServices.In] string AName, out global::System.Reflection.MemberInfo ACode);
    }

    /// <summary>
    /// Ordinal values; TPackageFlags below uses the same names as bits, so ordinal n matches bit 1
    /// &lt;&lt; n, e.g. 3 gives 8.
    /// </summary>
    public enum TPackageFlag : byte
    {
        pf_NeverBuild = 0,
        pf_DesignOnly = 1,
        pf_RunOnly = 2,
        pfDuplicateEnable = 3,
    }

    /// <summary>
    /// As flags the values combine, e.g. pf_DesignOnly | pf_RunOnly is 6.
    /// </summary>
    [global::System.Serializable]
    [global::System.Flags]
    public enum TPackageFlags : byte
    {
        pf_NeverBuild = 1,
        pf_DesignOnly = 2,
        pf_RunOnly = 4,
        pfDuplicateEnable = 8,
    }

    public enum TTextLineBreakStyle : byte
    {
        tlbsLF = 0,
        tlbsCRLF = 1,
    }

    public delegate void TVCLFreeNotify(object AInstance);

    public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);

    public delegate void TVCLInitLocaleOverride();

    /// <summary>
    /// MaxValue is -1 in signed long storage, which sets every bit and so equals the unsigned
    /// maximum named in the attribute.
    /// </summary>
    [TSubrange]
    [TUnsignedSubrange(ulong.MinValue, ulong.MaxValue, typeof(NativeUInt))]
    public enum NativeUInt : long
    {
        MinValue = 0, MaxValue = -1
    } 
    
    /// <summary>
    /// 0 stands for false and -1, all 16 bits set, for true; the methods above return only these
    /// two values.
    /// </summary>
    [TSignedSubrange(int.MinValue, int.MaxValue, typeof(WordBool))]
    [TSubrange]
    public enum WordBool : short
    {
        MinValue = 0, MaxValue = -1
    } 
     
    [TSubrange]
    [TSignedSubrange(int.MinValue, int.MaxValue, typeof(ByteBool))]
    public enum ByteBool : sbyte
    {
        MinValue = 0, MaxValue = -1
    } 
     
    public delegate void _FinalizeHandler();

    /// <summary>
    /// Auto layout lets the runtime reorder these fields, so the struct cannot be marshaled to
    /// native code by layout.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct TempFormatFrame {
        public int I;
        public int Len;
        public int K;
        public double LDouble;
        public string S;
        public int Digit;
        public double LResult;
    }
}
