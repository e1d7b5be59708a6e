using System;
using System.Drawing;
using System.Reflection;

namespace RennoVia
{
    /// <summary>
    /// What a template's .fpi file holds beside its .lbt: the template file name (full path,
    /// without extension), its description and a preview picture.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class FilePreviewInfo
    {
        public FilePreviewInfo()
        {
        }

        public FilePreviewInfo(string fileName, string description, Image previewImage)
        {
            _FileName = fileName;
            _Description = description;
            _PreviewImage = previewImage;
        }

        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
        }

        private Image _PreviewImage;
        public Image PreviewImage
        {
            get { return _PreviewImage; }
        }

        public string Extension
        {
            get { return ".lbt"; }
        }
    }
}
