/*
 * Supplies a fixed-size dialog with Save and Cancel buttons docked at the bottom. Each click calls
 * a virtual hook, OnSave or OnCancele, which are empty here and can be overridden by derived
 * forms. It then sets DialogResult to OK or Cancel, which closes a form shown with ShowDialog.
 */
namespace Pharmacy.POS.Win.View
{
	public class DetailViewBaseForm : BaseForm
	{
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraLayout.LayoutControl layoutControl1;

		private DevExpress.XtraEditors.SimpleButton cancaleSimpleButton;

		private DevExpress.XtraEditors.SimpleButton SaveSimpleButton;

		private DevExpress.XtraLayout.LayoutControlGroup Root;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

		private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DetailViewBaseForm()
		{
			GQDo1JHu0SZaSVZYoH.y9QxMPcmpsyFBxX5WF.lTTjBftzJdyxG();
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void OnSave()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual void OnCancele()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveSimpleButton_Click(object sender, System.EventArgs e)
		{
			// OnSave runs before DialogResult is set, so an override that throws leaves the dialog
			// open without a result.
			OnSave();
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cancaleSimpleButton_Click(object sender, System.EventArgs e)
		{
			OnCancele();
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components stays null because InitializeComponent never assigns it, so the check
			// prevents a null dereference.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Within the 440-wide layout, a 212-wide empty space is followed by Save at 212 and Cancel
		/// at 316, each 104 wide, which right-aligns both buttons below a 2-pixel separator.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			cancaleSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			SaveSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			Root = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)Root).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)simpleSeparator1).BeginInit();
			this.SuspendLayout();
			layoutControl1.Controls.Add(cancaleSimpleButton);
			layoutControl1.Controls.Add(SaveSimpleButton);
			layoutControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			layoutControl1.Location = new System.Drawing.Point(0, 110);
			layoutControl1.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12850);
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(763, 80, 650, 400);
			layoutControl1.Root = Root;
			layoutControl1.Size = new System.Drawing.Size(440, 48);
			layoutControl1.TabIndex = 0;
			layoutControl1.Text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(12850);
			cancaleSimpleButton.Location = new System.Drawing.Point(328, 14);
			cancaleSimpleButton.MaximumSize = new System.Drawing.Size(100, 0);
			cancaleSimpleButton.MinimumSize = new System.Drawing.Size(100, 0);
			cancaleSimpleButton.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45336);
			cancaleSimpleButton.Size = new System.Drawing.Size(100, 22);
			cancaleSimpleButton.StyleController = layoutControl1;
			cancaleSimpleButton.TabIndex = 5;
			cancaleSimpleButton.Text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13140);
			cancaleSimpleButton.Click += new System.EventHandler(cancaleSimpleButton_Click);
			SaveSimpleButton.Location = new System.Drawing.Point(224, 14);
			SaveSimpleButton.MaximumSize = new System.Drawing.Size(100, 0);
			SaveSimpleButton.MinimumSize = new System.Drawing.Size(100, 0);
			SaveSimpleButton.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45378);
			SaveSimpleButton.Size = new System.Drawing.Size(100, 22);
			SaveSimpleButton.StyleController = layoutControl1;
			SaveSimpleButton.TabIndex = 4;
			SaveSimpleButton.Text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13196);
			SaveSimpleButton.Click += new System.EventHandler(SaveSimpleButton_Click);
			Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[4] { layoutControlItem1, layoutControlItem2, emptySpaceItem2, simpleSeparator1 });
			Root.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13218);
			Root.Size = new System.Drawing.Size(440, 48);
			Root.TextVisible = false;
			layoutControlItem1.Control = SaveSimpleButton;
			layoutControlItem1.Location = new System.Drawing.Point(212, 2);
			layoutControlItem1.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13230);
			layoutControlItem1.Size = new System.Drawing.Size(104, 26);
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			layoutControlItem2.Control = cancaleSimpleButton;
			layoutControlItem2.Location = new System.Drawing.Point(316, 2);
			layoutControlItem2.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13270);
			layoutControlItem2.Size = new System.Drawing.Size(104, 26);
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextVisible = false;
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new System.Drawing.Point(0, 2);
			emptySpaceItem2.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13406);
			emptySpaceItem2.Size = new System.Drawing.Size(212, 26);
			emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			simpleSeparator1.AllowHotTrack = false;
			simpleSeparator1.Location = new System.Drawing.Point(0, 0);
			simpleSeparator1.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(13370);
			simpleSeparator1.Size = new System.Drawing.Size(420, 2);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 158);
			this.Controls.Add(layoutControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45414);
			this.Text = j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45414);
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)Root).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)simpleSeparator1).EndInit();
			this.ResumeLayout(false);
		}
	}
}
