/*
 * Hosts one child control chosen by a ProgID, and shows a splash label whenever none is loaded.
 * Setting ProgID removes and disposes the previous child, then either restores the label for an
 * empty value or builds a new child docked to fill the control. COM types are wrapped in an AxHost
 * subclass, and other types are created directly. On failure the label returns, ProgID stays empty
 * and the exception propagates.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;

namespace Brimerel.GCMS.Controls
{
    /// <summary>
    /// Control for embedding an ActiveX control as a child control.
    /// </summary>
    public class ActiveXDisplayControl : UserControl
    {
        /// <summary>
        /// Set only after a child was built from it, and null before the first assignment.
        /// </summary>
        private string m_strProgID;
        private Control m_control;
        private System.ComponentModel.IContainer components;
        private Label lblSplash;
        private class AxControl : AxHost
        {
            /// <summary>
            /// Passes the resolved type's GUID to AxHost as the class id of the ActiveX control to
            /// create.
            /// </summary>
            public AxControl(Type type) : base(type.GUID.ToString()) { }
        }

        #region Constructor and Destructor
        ///<summary>
        ///Default constructor
        ///</summary> 
        public ActiveXDisplayControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The finalizer passes false, so the child and components are skipped and only the base
        /// cleanup runs.
        /// </summary>
        ~ActiveXDisplayControl() { Dispose(false); }

        #endregion

        #region DisplayControl Interface

        /// <summary>
        /// Progid of the AX control to embed in this control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProgID
        {
            get { return m_strProgID; }
            set
            {
                // Null and empty differ here, so assigning an empty string first still runs the
                // teardown and shows the splash.
                if (value == m_strProgID)
                    return;
                // This also removes the splash label without disposing it, so it can be added back
                // below.
                Controls.Clear();
                if (m_control != null)
                {
                    m_control.Dispose();
                    m_control = null;
                }
                // Cleared before the attempt so that retrying the same ProgID after a failure is
                // not skipped by the equality check.
                m_strProgID = String.Empty;
                if (String.IsNullOrEmpty(value))
                {
                    Controls.Add(lblSplash);
                    return;
                }
                try
                {
                    Type type = Type.GetTypeFromProgID(value);
                    if (type == null)
                        throw new InvalidOperationException("Unrecognized status control ProgID: " + value);
						  if (type.IsCOMObject)
                        m_control = new AxControl(type);
                    else
                        m_control = Activator.CreateInstance(type) as Control;
                    // BeginInit comes before the property setup and EndInit after adding to
                    // Controls, bracketing initialization for controls that support it.
                    if (m_control is ISupportInitialize)
                        (m_control as ISupportInitialize).BeginInit();
                    m_control.Enabled = true;
                    m_control.Location = new Point(0, 0);
                    m_control.Dock = DockStyle.Fill;
                    m_control.Visible = true;
                    Controls.Add(m_control);
                    if (m_control is ISupportInitialize)
                        (m_control as ISupportInitialize).EndInit();
                    m_strProgID = value;
                }
                catch
                {
                    // On any failure the half-built control is disposed, the splash label is shown
                    // again, and the exception still reaches the caller.
                    Controls.Clear();
                    if (m_control != null)
                        m_control.Dispose();
                    m_control = null;
                    Controls.Add(lblSplash);
                    throw;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
					// Exceptions thrown while disposing the child control are ignored
					// (nothing we can do about it).
					if (m_control != null && !m_control.IsDisposed)
					{
						try
						{
							m_control.Dispose();
						}
						catch { }
					}
				m_control = null;
				if (components != null)
				{
					components.Dispose();
				}
            }
            base.Dispose(disposing);
        }
		
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveXDisplayControl));
            lblSplash = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSplash
            // 
            resources.ApplyResources(lblSplash, "lblSplash");
            lblSplash.Name = "lblSplash";
            // 
            // ActiveXDisplayControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(lblSplash);
            this.Name = "ActiveXDisplayControl";
            this.ResumeLayout(false);

        }
    }
}
