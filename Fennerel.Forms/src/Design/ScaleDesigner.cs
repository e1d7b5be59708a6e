using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Fennerel.Forms.Properties;

namespace Fennerel.Forms.Design
{
    /// <summary>
    /// Designer of Scale: a ruler's side follows its Dock, so the designer offers one verb per
    /// dock style.
    /// </summary>
    public class ScaleDesigner : ControlDesigner
    {
        private DesignerVerbCollection _Verbs;

        public override DesignerVerbCollection Verbs
        {
            get
            {
                if (_Verbs == null)
                {
                    _Verbs = new DesignerVerbCollection();
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockTop, delegate { SetDock(DockStyle.Top); }));
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockBottom, delegate { SetDock(DockStyle.Bottom); }));
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockLeft, delegate { SetDock(DockStyle.Left); }));
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockRight, delegate { SetDock(DockStyle.Right); }));
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockFill, delegate { SetDock(DockStyle.Fill); }));
                    _Verbs.Add(new DesignerVerb(Resources.ScaleDesigner_DockNone, delegate { SetDock(DockStyle.None); }));
                }
                return _Verbs;
            }
        }

        private void SetDock(DockStyle dock)
        {
            // Going through the descriptor records the change for undo and code serialization.
            TypeDescriptor.GetProperties(this.Control)["Dock"].SetValue(this.Control, dock);
        }
    }
}
