/*
 * Shows a small title above one data value, and shows that value as plain text or in an editor.
 * The Data setter writes the value into all three data controls, so switching between Show and
 * Edit keeps it. In Edit mode the editor is a ComboBox when ComboItems is set and a TextBox when
 * it is not. Every property that changes mode, type, items or alignment ends by calling showMode,
 * which leaves exactly one data control visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELTARIX.Mobile.Controls
{
    /// <summary>
    /// Un título con su dato: el dato se muestra como texto (Show) o se edita (Edit).
    /// </summary>
    public class LabelData : UserControl
    {
        private Label lblLabel;
        private Label lblData;
        private TextBox txtData;
        private ComboBox cmbData;
        private LabelDataMode dataMode = LabelDataMode.Show;
        private LabelDataTypes dataType = LabelDataTypes.String;
        private string[] comboItems;
        private bool forceLeftAligment;

        public LabelData()
        {
            this.lblLabel = new Label();
            this.lblData = new Label();
            this.txtData = new TextBox();
            this.cmbData = new ComboBox();
            // The title is added last so that it takes the top 10-pixel strip before the
            // Fill-docked data controls share the rest.
            this.lblLabel.Dock = DockStyle.Top;
            this.lblLabel.Height = 10;
            this.lblLabel.UseCompatibleTextRendering = true;
            this.lblLabel.Font = new Font(FontFamily.GenericSansSerif, 6F, FontStyle.Regular);
            this.lblData.Font = new Font(FontFamily.GenericSansSerif, 7F, FontStyle.Regular);
            // All three data controls share one font, so the value looks the same in any mode.
            this.txtData.Font = this.lblData.Font;
            this.cmbData.Font = this.lblData.Font;
            this.lblData.Dock = DockStyle.Fill;
            this.txtData.Dock = DockStyle.Fill;
            this.cmbData.Dock = DockStyle.Fill;
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.cmbData);
            this.Controls.Add(this.lblLabel);
            // Only the shown text follows the control's ForeColor; the editors keep their own
            // colours.
            this.ForeColorChanged += delegate { this.lblData.ForeColor = this.ForeColor; };
            this.showMode();
        }

        public string Label
        {
            get { return this.lblLabel.Text; }
            set { this.lblLabel.Text = value; }
        }

        /// <summary>
        /// El dato, nunca null: en edición es lo que el usuario escribió.
        /// </summary>
        public string Data
        {
            // In Edit mode the value is read from whichever editor is active, so text typed there
            // is returned without any commit step.
            get { return (this.dataMode == LabelDataMode.Edit ? this.editor().Text : this.lblData.Text) ?? string.Empty; }
            set
            {
                string data = value ?? string.Empty;
                this.lblData.Text = data;
                this.txtData.Text = data;
                this.cmbData.Text = data;
            }
        }

        public LabelDataTypes DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; this.showMode(); }
        }

        public LabelDataMode DataMode
        {
            get { return this.dataMode; }
            set
            {
                // The value is read under the old mode before switching, then written to all
                // controls. For example, "12" typed in the TextBox in Edit mode becomes the label
                // text once the mode returns to Show.
                string data = this.Data;
                this.dataMode = value;
                this.Data = data;
                this.showMode();
            }
        }

        public bool ReadOnly
        {
            get { return this.txtData.ReadOnly; }
            // A ComboBox has no read-only state here, so it is disabled instead.
            set { this.txtData.ReadOnly = value; this.cmbData.Enabled = !value; }
        }

        public string[] ComboItems
        {
            get { return this.comboItems; }
            set
            {
                // Any non-null array, even an empty one, makes the ComboBox the editor. Setting
                // null goes back to the TextBox.
                this.comboItems = value;
                this.cmbData.Items.Clear();
                if (value != null) { this.cmbData.Items.AddRange(value); }
                this.showMode();
            }
        }

        public bool MultiLineTextBox
        {
            get { return this.txtData.Multiline; }
            set { this.txtData.Multiline = value; }
        }

        public bool ForceLeftAligment
        {
            get { return this.forceLeftAligment; }
            set { this.forceLeftAligment = value; this.showMode(); }
        }

        private Control editor()
        {
            return this.comboItems != null ? (Control)this.cmbData : this.txtData;
        }

        private void showMode()
        {
            // Los números se alinean a la derecha, salvo que se fuerce la izquierda.
            bool derecha = !this.forceLeftAligment && (this.dataType == LabelDataTypes.Integer || this.dataType == LabelDataTypes.Decimal);
            // The ComboBox is not aligned, so numbers right-align only in the label and the
            // TextBox.
            this.lblData.TextAlign = derecha ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
            this.txtData.TextAlign = derecha ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            bool edit = this.dataMode == LabelDataMode.Edit;
            this.lblData.Visible = !edit;
            this.txtData.Visible = edit && this.comboItems == null;
            this.cmbData.Visible = edit && this.comboItems != null;
        }
    }
}
