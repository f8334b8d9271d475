/*
 * Builds a small always-on-top, screen-centred tool window whose whole client area is a progress
 * bar fixed at 65. The constructor calls an outside static method before building the controls.
 * Control names, the window text and the icon key come from integer-keyed string lookups.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Startup {
    internal class SplashForm : Form {
        private Container components;
        public ProgressBar progressBar1;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SplashForm() {GQDo1JHu0SZaSVZYoH.y9QxMPcmpsyFBxX5WF.lTTjBftzJdyxG();
        	InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components!=null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {ResourceManager resources=new ResourceManager(typeof(SplashForm));
        	this.progressBar1=new ProgressBar();
        	this.SuspendLayout();
        	this.progressBar1.Dock=DockStyle.Fill;
        	this.progressBar1.Location=new Point(0,0);
        	this.progressBar1.Name=j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(270996);
        	this.progressBar1.Size=new Size(123, 10);
        	this.progressBar1.TabIndex=0;
        	this.progressBar1.Value=65;
        	this.AutoScaleBaseSize = new Size(5, 13);
        	this.ClientSize = new Size(123, 10);
        	this.Controls.Add(this.progressBar1);
        	this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        	this.Icon = ((Icon)(resources.GetObject(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45292))));
        	this.Name=j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(45252);
        	this.StartPosition = FormStartPosition.CenterScreen;
        	this.Text=j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(271024);
        	this.TopMost = true;
        	this.ResumeLayout(false);
        }
    }
}
