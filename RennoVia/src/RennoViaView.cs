/*
 * A label view that paints a large red "unregistered" text over the label on screen and in print
 * preview while registration has not passed. Each time the current canvas changes, the draw hook
 * moves from the old label layer to the new one. The registerValidatePass flag is set by the
 * RegisterSuccess and RegisterFailure commands and recomputed by a timer every five minutes. It
 * starts false, so the text shows until one of these sets it.
 */
using Fennerel;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using Fennerel.Safety;
using Fennerel.Visual;
using Fennerel.WorkLayers.Label;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RennoVia
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class RennoViaView : LabelView
    {
        /// <summary>
        /// 5 * 60 * 1000 = 300000 ms, so the first check runs five minutes after construction. The
        /// Elapsed handler runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer(5 * 60 * 1000);
        /// <summary>
        /// A single text layer is reused for every draw, and its font and position are reset each
        /// time it is drawn.
        /// </summary>
        private TextLineWorkLayer unregisteredElement = new TextLineWorkLayer();
        private bool registerValidatePass;
        private System.ComponentModel.IContainer components;

        public RennoViaView()
        {
            unregisteredElement.Text = RennoVia.Properties.Resources.XRenLabelView_Unregistered;
            unregisteredElement.Angle = 315;
            unregisteredElement.FontColor = Color.Red;
            unregisteredElement.Location = new LengthPoint(0, 10);

            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        protected override void OnCurrentCanvasReplaced(ObjectReplaceEventArgs<ICanvas> e)
        {
            try
            {
                LabelWorkLayer oldObject = e.OldObject as LabelWorkLayer;
                if (oldObject != null)
                {
                    // Unhooking the old layer keeps it from still drawing the text through this
                    // view after it is replaced. A new delegate for the same method and target
                    // matches the one that was added.
                    oldObject.DoDrawElements -= new System.EventHandler<DrawEventArgs>(this.new_c_DoDrawElements);
                }
                LabelWorkLayer newObject = e.NewObject as LabelWorkLayer;
                if (newObject != null)
                {
                    newObject.DoDrawElements += new System.EventHandler<DrawEventArgs>(this.new_c_DoDrawElements);
                }
                // Any error here is shown in a message box and does not propagate to the caller.
                base.OnCurrentCanvasReplaced(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void new_c_DoDrawElements(object sender, DrawEventArgs e)
        {
            try
            {
                // Screen and print preview get the watermark. The Print case draws nothing, so
                // printed labels never carry it.
                switch (e.DrawGraphics.DrawTarget)
                {
                    case DrawTarget.Display:
                        if (!registerValidatePass)
                        {
                            LabelWorkLayer lwl = sender as LabelWorkLayer;
                            if (lwl != null)
                            {
                                // Font size is half the label height, e.g. a height of 40 gives
                                // 20.
                                unregisteredElement.Font = new Font(RennoVia.Properties.Resources.RennoViaView_Font, lwl.Height * 0.5f);
                                // Centres the text: with label width 100 and text region width 60,
                                // x = (100 - 60) * 0.5 = 20. The region is read after the font is
                                // set so that it reflects the new size.
                                unregisteredElement.Location = new LengthPoint((lwl.Width - unregisteredElement.Region.Width) * 0.5, (lwl.Height - unregisteredElement.Region.Height) * 0.5);
                            }
                            // If the sender is not a label layer, the text is drawn with the font
                            // and position from its last draw.
                            unregisteredElement.Display(e.DrawGraphics);
                        }
                        break;
                    case DrawTarget.PrintPreview:
                        if (!registerValidatePass)
                        {
                            LabelWorkLayer lwl = sender as LabelWorkLayer;
                            if (lwl != null)
                            {
                                unregisteredElement.Font = new Font(RennoVia.Properties.Resources.RennoViaView_Font, lwl.Height * 0.5f);
                                unregisteredElement.Location = new LengthPoint((lwl.Width - unregisteredElement.Region.Width) * 0.5, (lwl.Height - unregisteredElement.Region.Height) * 0.5);
                            }
                            unregisteredElement.Display(e.DrawGraphics);
                        }
                        break;
                    case DrawTarget.Print:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The two registration commands are handled here only and are not passed to the base view.
        /// </summary>
        public override void SendCommand(OperateInfo e)
        {
            switch (e.Command)
            {
                case "RegisterSuccess":
                    registerValidatePass = true;
                    break;
                case "RegisterFailure":
                    registerValidatePass = false;
                    break;
                default:
                    base.SendCommand(e);
                    break;
            }
        }

        /// <summary>
        /// GetDataSourceContainer is answered here without the base; with no current canvas,
        /// Parameter is returned unchanged.
        /// </summary>
        public override OperateInfo CheckOperateState(OperateInfo e)
        {
            switch (e.Command)
            {
                case "GetDataSourceContainer":
                    if (this.CurrentCanvas != null)
                    {
                        e.Parameter = this.CurrentCanvas.DataSourceContainer;
                    }
                    return e;
            }
            return base.CheckOperateState(e);
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Passes if at least one trial day remains. Only when fewer remain is FurtherValidate
            // called, because || stops at the first true.
            registerValidatePass = LabelInitialize.Register.RemainTryoutDays >= 1 || LabelInitialize.Register.FurtherValidate();
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// Errors while entering a drag are shown to the user instead of propagating.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            try
            {
                base.OnDragEnter(drgevent);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RennoViaView));
            this.SuspendLayout();
            //
            // $this
            //
            this.AllowDrop = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this, "$this");
            this.OriginLocation = ((System.Drawing.PointF)(resources.GetObject("$this.OriginLocation")));
            this.ResumeLayout(false);
        }
    }
}
