/*
 * Keeps two parallel sets of template folders, one under a source root and one under a target
 * root, each with six category subfolders beneath a Templates folder. Target-side properties
 * create the Templates folder and their own category folder whenever they are read, while
 * source-side properties only wrap a path and never touch the disk. Both roots must be set through
 * Initialize or InitTemplates before any property is read, because every path is built by
 * concatenating a root with a fixed suffix. InitTemplates can then seed each target category with
 * the files from the matching source category, leaving files that already exist in the target
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Fennerel.VectorGraphics;
using Fennerel.Forms;
using Fennerel.Barcodes;
using Fennerel.Visual;

namespace Fennerel.WorkLayers.Label
{
    public class TemplatesManager
    {
        /// <summary>
        /// Each cached folder is filled on the first read of its property and then reused, so its
        /// path reflects whichever roots were set at that first read.
        /// </summary>
        static DirectoryInfo _ProductDirectory;
        static DirectoryInfo _DataProductDirectory;
        static DirectoryInfo _BarcodeDirectory;
        static DirectoryInfo _DataBarcodeDirectory;
        static DirectoryInfo _ExpressDirectory;
        static DirectoryInfo _DataExpressDirectory;
        static DirectoryInfo _BillDirectory;
        static DirectoryInfo _DataBillDirectory;
        static DirectoryInfo _CardDirectory;
        static DirectoryInfo _DataCardDirectory;
        static DirectoryInfo _OtherDirectory;
        static DirectoryInfo _DataOtherDirectory;

        /// <summary>
        /// Resolves the target Product folder and guarantees that it exists on disk each time it is
        /// read, so callers can write into it without checking first.
        /// </summary>
        public static DirectoryInfo ProductDirectory
        {
            get
            {
                // Runs on every read, so a Templates folder deleted while the program runs is
                // recreated the next time any target property is used.
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_ProductDirectory == null)
                {
                    _ProductDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Product");
                }
                // Checked on every read as well, not only when the field is first built, so a
                // removed category folder is recreated.
                if (!_ProductDirectory.Exists)
                {
                    _ProductDirectory.Create();
                    // A new instance reads the folder's state from disk afresh, so the Exists
                    // checks in InitTemplates see the folder that was just created.
                    _ProductDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Product");
                }
                return _ProductDirectory;
            }
        }
        /// <summary>
        /// Source-side properties never create anything; when the source folder is missing, Exists
        /// is false and InitTemplates skips that category.
        /// </summary>
        public static DirectoryInfo DataProductDirectory
        {
            get
            {
                if (_DataProductDirectory == null)
                {
                    _DataProductDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Product");
                }
                return _DataProductDirectory;
            }
        }
        public static DirectoryInfo BarcodeDirectory
        {
            get
            {
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_BarcodeDirectory == null)
                {
                    // The folder name is spelled exactly as in DataBarcodeDirectory; InitTemplates
                    // pairs the two folders, so a change to one spelling has to be made in both.
                    _BarcodeDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Barcode Lable");
                }
                if (!_BarcodeDirectory.Exists)
                {
                    _BarcodeDirectory.Create();
                    _BarcodeDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Barcode Lable");
                }
                return _BarcodeDirectory;
            }
        }
        public static DirectoryInfo DataBarcodeDirectory
        {
            get
            {
                if (_DataBarcodeDirectory == null)
                {
                    _DataBarcodeDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Barcode Lable");
                }
                return _DataBarcodeDirectory;
            }
        }
        /// <summary>
        /// Follows the same create-on-read pattern as ProductDirectory, for the Express And
        /// Envelope category.
        /// </summary>
        public static DirectoryInfo ExpressDirectory
        {
            get
            {
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_ExpressDirectory == null)
                {
                    _ExpressDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Express And Envelope");
                }
                if (!_ExpressDirectory.Exists)
                {
                    _ExpressDirectory.Create();
                    _ExpressDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Express And Envelope");
                }
                return _ExpressDirectory;
            }
        }
        public static DirectoryInfo DataExpressDirectory
        {
            get
            {
                if (_DataExpressDirectory == null)
                {
                    _DataExpressDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Express And Envelope");
                }
                return _DataExpressDirectory;
            }
        }

        /// <summary>
        /// Follows the same create-on-read pattern, for the Bill And Report category.
        /// </summary>
        public static DirectoryInfo BillDirectory
        {
            get
            {
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_BillDirectory == null)
                {
                    _BillDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Bill And Report");
                }
                if (!_BillDirectory.Exists)
                {
                    _BillDirectory.Create();
                    _BillDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Bill And Report");
                }
                return _BillDirectory;
            }
        }
        public static DirectoryInfo DataBillDirectory
        {
            get
            {
                if (_DataBillDirectory == null)
                {
                    _DataBillDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Bill And Report");
                }
                return _DataBillDirectory;
            }
        }

        /// <summary>
        /// Follows the same create-on-read pattern, for the Certificate And Card category.
        /// </summary>
        public static DirectoryInfo CardDirectory
        {
            get
            {
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_CardDirectory == null)
                {
                    _CardDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Certificate And Card");
                }
                if (!_CardDirectory.Exists)
                {
                    _CardDirectory.Create();
                    _CardDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Certificate And Card");
                }
                return _CardDirectory;
            }
        }
        public static DirectoryInfo DataCardDirectory
        {
            get
            {
                if (_DataCardDirectory == null)
                {
                    _DataCardDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Certificate And Card");
                }
                return _DataCardDirectory;
            }
        }

        /// <summary>
        /// Follows the same create-on-read pattern, for the Other category.
        /// </summary>
        public static DirectoryInfo OtherDirectory
        {
            get
            {
                if (!Directory.Exists(targetDirectory + "\\Templates"))
                {
                    Directory.CreateDirectory(targetDirectory + "\\Templates");
                }
                if (_OtherDirectory == null)
                {
                    _OtherDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Other");
                }
                if (!_OtherDirectory.Exists)
                {
                    _OtherDirectory.Create();
                    _OtherDirectory = new DirectoryInfo(targetDirectory + "\\Templates\\Other");
                }
                return _OtherDirectory;
            }
        }
        public static DirectoryInfo DataOtherDirectory
        {
            get
            {
                if (_DataOtherDirectory == null)
                {
                    _DataOtherDirectory = new DirectoryInfo(sourceDirectory + "\\Templates\\Other");
                }
                return _DataOtherDirectory;
            }
        }

        /// <summary>
        /// Both roots are joined to the suffixes with a backslash separator, so they are expected
        /// without a trailing separator.
        /// </summary>
        static string targetDirectory;
        static string sourceDirectory;
        /// <summary>
        /// Sets only the two roots. It does no disk work and copies nothing; folders appear only
        /// when the target properties are read.
        /// </summary>
        public static void Initialize(string source, string target)
        {
            sourceDirectory = source;
            targetDirectory = target;
        }
        /// <summary>
        /// Sets the roots and, when copy is true, copies each source template file that the target
        /// lacks into the matching target category.
        /// </summary>
        public static void InitTemplates(string source, string target,bool copy)
        {
            sourceDirectory = source;
            targetDirectory = target;
            // With copy false the call has the same effect as Initialize, and no folders are
            // created at this point.
            if (!copy)
            {
                return;
            }
            // Reading the target property here creates its folder, so in practice the condition
            // depends on whether the source folder exists.
            if (ProductDirectory != null && ProductDirectory.Exists && DataProductDirectory != null && DataProductDirectory.Exists)
            {
                // GetFiles lists only the top level of the source folder, so subfolders and their
                // contents are not copied.
                foreach (FileInfo f in DataProductDirectory.GetFiles())
                {
                    // Files are matched by name only. For example, if the source holds a.xml and
                    // b.xml and the target already has a.xml, only b.xml is copied and the
                    // existing a.xml keeps its content. The check also matters because CopyTo
                    // without an overwrite flag throws when the destination exists.
                    if (!File.Exists(ProductDirectory.FullName + "\\" + f.Name))
                    {
                        f.CopyTo(ProductDirectory.FullName + "\\" + f.Name);
                    }
                }
            }
            if (BarcodeDirectory != null && BarcodeDirectory.Exists && DataBarcodeDirectory != null && DataBarcodeDirectory.Exists)
            {
                foreach (FileInfo f in DataBarcodeDirectory.GetFiles())
                {
                    if (!File.Exists(BarcodeDirectory.FullName + "\\" + f.Name))
                    {
                        f.CopyTo(BarcodeDirectory.FullName + "\\" + f.Name);
                    }
                }
            }
            if (ExpressDirectory != null && ExpressDirectory.Exists && DataExpressDirectory != null && DataExpressDirectory.Exists)
            {
                foreach (FileInfo f in DataExpressDirectory.GetFiles())
                {
                    if (!File.Exists(ExpressDirectory.FullName + "\\" + f.Name))
                    {
                        f.CopyTo(ExpressDirectory.FullName + "\\" + f.Name);
                    }
                }
            }
            // Each category is handled independently, so this Card-before-Bill order has no effect
            // on the result.
            if (CardDirectory != null && CardDirectory.Exists && DataCardDirectory != null && DataCardDirectory.Exists)
            {
                foreach (FileInfo f in DataCardDirectory.GetFiles())
                {
                    if (!File.Exists(CardDirectory.FullName + "\\" + f.Name))
                    {
                        f.CopyTo(CardDirectory.FullName + "\\" + f.Name);
                    }
                }
            }
            if (BillDirectory != null && BillDirectory.Exists && DataBillDirectory != null && DataBillDirectory.Exists)
            {
                foreach (FileInfo f in DataBillDirectory.GetFiles())
                {
                    if (!File.Exists(BillDirectory.FullName + "\\" + f.Name))
                    {
                        f.CopyTo(BillDirectory.FullName + "\\" + f.Name);
                    }
                }
            }

            // This is the last category; an exception from any CopyTo call stops the method, and
            // the categories after it are not seeded.
            if (OtherDirectory != null && OtherDirectory.Exists && DataOtherDirectory != null && DataOtherDirectory.Exists)
            {
                foreach (FileInfo f in DataOtherDirectory.GetFiles())
                {
                    if (!File.Exists(OtherDirectory.FullName + "\\" + f.Name))
                    {
                        // Copies under the source file's own name, so a template that has been
                        // renamed in the target is copied again from the source.
                        f.CopyTo(OtherDirectory.FullName + "\\" + f.Name);
                    }
                }
            }
        }


    }
}
