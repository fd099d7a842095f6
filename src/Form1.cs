/*
 * A desktop postal-code lookup window built on three derived CSV files kept next to the
 * executable. ken.csv lists each prefecture with the first and last row of its cities in cty.csv.
 * cty.csv lists each city with the first and last row of its entries in aza.csv, and aza.csv holds
 * one code-and-address line per entry. Conversion builds all three from KEN_ALL.CSV in one pass.
 * Clicking ListBox1 fills ListBox2 from a row range, clicking ListBox2 fills ListBox3 the same
 * way, and the two search buttons scan aza.csv directly. Startpos.txt carries selections, counts
 * and option states from one run to the next.
 */
namespace _430;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Holds both the designer layout and the lookup logic. Every event handler wraps its work in a
/// catch that shows the exception message in a box, so a missing or malformed data file is reported
/// rather than thrown out of the handler.
/// </summary>
[DesignerGenerated]
public class Form1 : Form
{
    /// <summary>
    /// Windows list-box message that sets tab stops; sSetListBoxTabStop sends it so the
    /// tab-separated columns in ListBox1 and ListBox2 line up.
    /// </summary>
    private const int LB_SETTABSTOPS = 402;
    /// <summary>
    /// Folder of the executable; after Form1_Load it always ends in a backslash, so file names are
    /// appended to it directly.
    /// </summary>
    private string FilePath;
    /// <summary>
    /// kenMaxNo, ctyMaxNo and azaMaxNo are the entry counts of ken.csv, cty.csv and aza.csv. They
    /// are read from Startpos.txt at load, replaced by Conversion, written back on close and shown
    /// by mnuHelpJyoho_Click.
    /// </summary>
    private int kenMaxNo;
    private int ctyMaxNo;
    private int azaMaxNo;

    #region windows forms

    /// <summary>
    /// Load and FormClosing are hooked here. The remaining handlers are attached by the control
    /// property setters that InitializeComponent calls when it assigns each control.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    public Form1()
    {
        this.FormClosing += this.Form1_FormClosing;
        this.Load += this.Form1_Load;
        InitializeComponent();
    }


    /// <summary>
    /// Releases the designer container, then the base form; the finally block makes the base
    /// disposal run even if the container's disposal throws.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components is not null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Never assigned in the shown code, which is why Dispose checks it for null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Panel5 (number copy options) starts hidden at another spot. Form1_Load and
    /// RadioButton1_CheckedChanged move whichever of Panel5 or Panel2 is shown to (252, 64), so the
    /// two option groups take the same place and only one is visible. The Checked defaults set here
    /// are replaced by the saved options at load, and the one empty item in each list box is
    /// cleared by the loaders.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
        this.Panel5 = new System.Windows.Forms.Panel();
        this.Panel6 = new System.Windows.Forms.Panel();
        this.RadioButton7 = new System.Windows.Forms.RadioButton();
        this.RadioButton8 = new System.Windows.Forms.RadioButton();
        this.Panel7 = new System.Windows.Forms.Panel();
        this.RadioButton9 = new System.Windows.Forms.RadioButton();
        this.RadioButton10 = new System.Windows.Forms.RadioButton();
        this.Button3 = new System.Windows.Forms.Button();
        this.Button2 = new System.Windows.Forms.Button();
        this.TextBox1 = new System.Windows.Forms.TextBox();
        this.Button1 = new System.Windows.Forms.Button();
        this.Panel2 = new System.Windows.Forms.Panel();
        this.Panel4 = new System.Windows.Forms.Panel();
        this.RadioButton6 = new System.Windows.Forms.RadioButton();
        this.RadioButton5 = new System.Windows.Forms.RadioButton();
        this.Panel3 = new System.Windows.Forms.Panel();
        this.RadioButton4 = new System.Windows.Forms.RadioButton();
        this.RadioButton3 = new System.Windows.Forms.RadioButton();
        this.Panel1 = new System.Windows.Forms.Panel();
        this.RadioButton2 = new System.Windows.Forms.RadioButton();
        this.RadioButton1 = new System.Windows.Forms.RadioButton();
        this.ListBox3 = new System.Windows.Forms.ListBox();
        this.ListBox2 = new System.Windows.Forms.ListBox();
        this.ListBox1 = new System.Windows.Forms.ListBox();
        this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
        this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
        this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        this.mnufileExit = new System.Windows.Forms.ToolStripMenuItem();
        this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuHelpOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuHelpJyoho = new System.Windows.Forms.ToolStripMenuItem();
        this.Panel5.SuspendLayout();
        this.Panel6.SuspendLayout();
        this.Panel7.SuspendLayout();
        this.Panel2.SuspendLayout();
        this.Panel4.SuspendLayout();
        this.Panel3.SuspendLayout();
        this.Panel1.SuspendLayout();
        this.MenuStrip1.SuspendLayout();
        this.SuspendLayout();
        //
        //Panel5
        //
        this.Panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel5.Controls.Add(this.Panel6);
        this.Panel5.Controls.Add(this.Panel7);
        this.Panel5.Location = new System.Drawing.Point(245, 188);
        this.Panel5.Name = "Panel5";
        this.Panel5.Size = new System.Drawing.Size(126, 95);
        this.Panel5.TabIndex = 31;
        this.Panel5.Visible = false;
        //
        //Panel6
        //
        this.Panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel6.Controls.Add(this.RadioButton7);
        this.Panel6.Controls.Add(this.RadioButton8);
        this.Panel6.Location = new System.Drawing.Point(6, 49);
        this.Panel6.Name = "Panel6";
        this.Panel6.Size = new System.Drawing.Size(112, 40);
        this.Panel6.TabIndex = 1;
        //
        //RadioButton7
        //
        this.RadioButton7.AutoSize = true;
        this.RadioButton7.Location = new System.Drawing.Point(9, 19);
        this.RadioButton7.Name = "RadioButton7";
        this.RadioButton7.Size = new System.Drawing.Size(90, 16);
        this.RadioButton7.TabIndex = 3;
        this.RadioButton7.Text = "－無しの番号";
        this.RadioButton7.UseVisualStyleBackColor = true;
        //
        //RadioButton8
        //
        this.RadioButton8.AutoSize = true;
        this.RadioButton8.Checked = true;
        this.RadioButton8.Location = new System.Drawing.Point(9, 3);
        this.RadioButton8.Name = "RadioButton8";
        this.RadioButton8.Size = new System.Drawing.Size(90, 16);
        this.RadioButton8.TabIndex = 2;
        this.RadioButton8.TabStop = true;
        this.RadioButton8.Text = "－付きの番号";
        this.RadioButton8.UseVisualStyleBackColor = true;
        //
        //Panel7
        //
        this.Panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel7.Controls.Add(this.RadioButton9);
        this.Panel7.Controls.Add(this.RadioButton10);
        this.Panel7.Location = new System.Drawing.Point(6, 3);
        this.Panel7.Name = "Panel7";
        this.Panel7.Size = new System.Drawing.Size(112, 40);
        this.Panel7.TabIndex = 0;
        //
        //RadioButton9
        //
        this.RadioButton9.AutoSize = true;
        this.RadioButton9.Location = new System.Drawing.Point(9, 19);
        this.RadioButton9.Name = "RadioButton9";
        this.RadioButton9.Size = new System.Drawing.Size(81, 16);
        this.RadioButton9.TabIndex = 1;
        this.RadioButton9.Text = "全角の番号";
        this.RadioButton9.UseVisualStyleBackColor = true;
        //
        //RadioButton10
        //
        this.RadioButton10.AutoSize = true;
        this.RadioButton10.Checked = true;
        this.RadioButton10.Location = new System.Drawing.Point(9, 3);
        this.RadioButton10.Name = "RadioButton10";
        this.RadioButton10.Size = new System.Drawing.Size(81, 16);
        this.RadioButton10.TabIndex = 0;
        this.RadioButton10.TabStop = true;
        this.RadioButton10.Text = "半角の番号";
        this.RadioButton10.UseVisualStyleBackColor = true;
        //
        //Button3
        //
        this.Button3.Location = new System.Drawing.Point(290, 335);
        this.Button3.Name = "Button3";
        this.Button3.Size = new System.Drawing.Size(70, 26);
        this.Button3.TabIndex = 30;
        this.Button3.TabStop = false;
        this.Button3.Text = "住所検索";
        this.Button3.UseVisualStyleBackColor = true;
        //
        //Button2
        //
        this.Button2.Location = new System.Drawing.Point(214, 335);
        this.Button2.Name = "Button2";
        this.Button2.Size = new System.Drawing.Size(70, 26);
        this.Button2.TabIndex = 29;
        this.Button2.TabStop = false;
        this.Button2.Text = "番号検索";
        this.Button2.UseVisualStyleBackColor = true;
        //
        //TextBox1
        //
        this.TextBox1.ImeMode = System.Windows.Forms.ImeMode.On;
        this.TextBox1.Location = new System.Drawing.Point(103, 339);
        this.TextBox1.Name = "TextBox1";
        this.TextBox1.Size = new System.Drawing.Size(105, 19);
        this.TextBox1.TabIndex = 21;
        //
        //Button1
        //
        this.Button1.Location = new System.Drawing.Point(27, 335);
        this.Button1.Name = "Button1";
        this.Button1.Size = new System.Drawing.Size(70, 26);
        this.Button1.TabIndex = 28;
        this.Button1.TabStop = false;
        this.Button1.Text = "コピー(&C)";
        this.Button1.UseVisualStyleBackColor = true;
        //
        //Panel2
        //
        this.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel2.Controls.Add(this.Panel4);
        this.Panel2.Controls.Add(this.Panel3);
        this.Panel2.Location = new System.Drawing.Point(252, 64);
        this.Panel2.Name = "Panel2";
        this.Panel2.Size = new System.Drawing.Size(126, 95);
        this.Panel2.TabIndex = 27;
        //
        //Panel4
        //
        this.Panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel4.Controls.Add(this.RadioButton6);
        this.Panel4.Controls.Add(this.RadioButton5);
        this.Panel4.Location = new System.Drawing.Point(6, 49);
        this.Panel4.Name = "Panel4";
        this.Panel4.Size = new System.Drawing.Size(112, 40);
        this.Panel4.TabIndex = 1;
        //
        //RadioButton6
        //
        this.RadioButton6.AutoSize = true;
        this.RadioButton6.Location = new System.Drawing.Point(9, 19);
        this.RadioButton6.Name = "RadioButton6";
        this.RadioButton6.Size = new System.Drawing.Size(68, 16);
        this.RadioButton6.TabIndex = 3;
        this.RadioButton6.Text = "空白無し";
        this.RadioButton6.UseVisualStyleBackColor = true;
        //
        //RadioButton5
        //
        this.RadioButton5.AutoSize = true;
        this.RadioButton5.Checked = true;
        this.RadioButton5.Location = new System.Drawing.Point(9, 3);
        this.RadioButton5.Name = "RadioButton5";
        this.RadioButton5.Size = new System.Drawing.Size(81, 16);
        this.RadioButton5.TabIndex = 2;
        this.RadioButton5.TabStop = true;
        this.RadioButton5.Text = "市町で空白";
        this.RadioButton5.UseVisualStyleBackColor = true;
        //
        //Panel3
        //
        this.Panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel3.Controls.Add(this.RadioButton4);
        this.Panel3.Controls.Add(this.RadioButton3);
        this.Panel3.Location = new System.Drawing.Point(6, 3);
        this.Panel3.Name = "Panel3";
        this.Panel3.Size = new System.Drawing.Size(112, 40);
        this.Panel3.TabIndex = 0;
        //
        //RadioButton4
        //
        this.RadioButton4.AutoSize = true;
        this.RadioButton4.Location = new System.Drawing.Point(9, 19);
        this.RadioButton4.Name = "RadioButton4";
        this.RadioButton4.Size = new System.Drawing.Size(80, 16);
        this.RadioButton4.TabIndex = 1;
        this.RadioButton4.Text = "府県名付き";
        this.RadioButton4.UseVisualStyleBackColor = true;
        //
        //RadioButton3
        //
        this.RadioButton3.AutoSize = true;
        this.RadioButton3.Checked = true;
        this.RadioButton3.Location = new System.Drawing.Point(9, 3);
        this.RadioButton3.Name = "RadioButton3";
        this.RadioButton3.Size = new System.Drawing.Size(80, 16);
        this.RadioButton3.TabIndex = 0;
        this.RadioButton3.TabStop = true;
        this.RadioButton3.Text = "府県名無し";
        this.RadioButton3.UseVisualStyleBackColor = true;
        //
        //Panel1
        //
        this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel1.Controls.Add(this.RadioButton2);
        this.Panel1.Controls.Add(this.RadioButton1);
        this.Panel1.Location = new System.Drawing.Point(252, 27);
        this.Panel1.Name = "Panel1";
        this.Panel1.Size = new System.Drawing.Size(126, 31);
        this.Panel1.TabIndex = 26;
        //
        //RadioButton2
        //
        this.RadioButton2.AutoSize = true;
        this.RadioButton2.Checked = true;
        this.RadioButton2.Location = new System.Drawing.Point(63, 6);
        this.RadioButton2.Name = "RadioButton2";
        this.RadioButton2.Size = new System.Drawing.Size(47, 16);
        this.RadioButton2.TabIndex = 1;
        this.RadioButton2.TabStop = true;
        this.RadioButton2.Text = "住所";
        this.RadioButton2.UseVisualStyleBackColor = true;
        //
        //RadioButton1
        //
        this.RadioButton1.AutoSize = true;
        this.RadioButton1.Location = new System.Drawing.Point(6, 6);
        this.RadioButton1.Name = "RadioButton1";
        this.RadioButton1.Size = new System.Drawing.Size(47, 16);
        this.RadioButton1.TabIndex = 0;
        this.RadioButton1.Text = "番号";
        this.RadioButton1.UseVisualStyleBackColor = true;
        //
        //ListBox3
        //
        this.ListBox3.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(128));
        this.ListBox3.FormattingEnabled = true;
        this.ListBox3.HorizontalScrollbar = true;
        this.ListBox3.ItemHeight = 16;
        this.ListBox3.Items.AddRange(new object[] { "" });
        this.ListBox3.Location = new System.Drawing.Point(7, 165);
        this.ListBox3.Name = "ListBox3";
        this.ListBox3.Size = new System.Drawing.Size(371, 164);
        this.ListBox3.TabIndex = 25;
        this.ListBox3.TabStop = false;
        //
        //ListBox2
        //
        this.ListBox2.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(128));
        this.ListBox2.FormattingEnabled = true;
        this.ListBox2.HorizontalScrollbar = true;
        this.ListBox2.ItemHeight = 16;
        this.ListBox2.Items.AddRange(new object[] { "" });
        this.ListBox2.Location = new System.Drawing.Point(102, 27);
        this.ListBox2.Name = "ListBox2";
        this.ListBox2.Size = new System.Drawing.Size(142, 132);
        this.ListBox2.TabIndex = 24;
        this.ListBox2.TabStop = false;
        //
        //ListBox1
        //
        this.ListBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(128));
        this.ListBox1.FormattingEnabled = true;
        this.ListBox1.ItemHeight = 16;
        this.ListBox1.Items.AddRange(new object[] { "" });
        this.ListBox1.Location = new System.Drawing.Point(7, 27);
        this.ListBox1.Name = "ListBox1";
        this.ListBox1.Size = new System.Drawing.Size(89, 132);
        this.ListBox1.TabIndex = 23;
        this.ListBox1.TabStop = false;
        //
        //MenuStrip1
        //
        this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ファイルFToolStripMenuItem, this.ヘルプHToolStripMenuItem });
        this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
        this.MenuStrip1.Name = "MenuStrip1";
        this.MenuStrip1.Size = new System.Drawing.Size(385, 26);
        this.MenuStrip1.TabIndex = 22;
        this.MenuStrip1.Text = "MenuStrip1";
        //
        //ファイルFToolStripMenuItem
        //
        this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFileImport, this.ToolStripMenuItem1, this.mnufileExit });
        this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
        this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
        this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
        //
        //mnuFileImport
        //
        this.mnuFileImport.Name = "mnuFileImport";
        this.mnuFileImport.Size = new System.Drawing.Size(148, 22);
        this.mnuFileImport.Text = "データの変換";
        //
        //ToolStripMenuItem1
        //
        this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
        this.ToolStripMenuItem1.Size = new System.Drawing.Size(145, 6);
        //
        //mnufileExit
        //
        this.mnufileExit.Name = "mnufileExit";
        this.mnufileExit.Size = new System.Drawing.Size(148, 22);
        this.mnufileExit.Text = "終了(&X)";
        //
        //ヘルプHToolStripMenuItem
        //
        this.ヘルプHToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuHelpOpen, this.mnuHelpJyoho });
        this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
        this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
        this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
        //
        //mnuHelpOpen
        //
        this.mnuHelpOpen.Name = "mnuHelpOpen";
        this.mnuHelpOpen.Size = new System.Drawing.Size(124, 22);
        this.mnuHelpOpen.Text = "使用方法";
        //
        //mnuHelpJyoho
        //
        this.mnuHelpJyoho.Name = "mnuHelpJyoho";
        this.mnuHelpJyoho.Size = new System.Drawing.Size(124, 22);
        this.mnuHelpJyoho.Text = "更新情報";
        //
        //Form1
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(385, 365);
        this.Controls.Add(this.Panel5);
        this.Controls.Add(this.Button3);
        this.Controls.Add(this.Button2);
        this.Controls.Add(this.TextBox1);
        this.Controls.Add(this.Button1);
        this.Controls.Add(this.Panel2);
        this.Controls.Add(this.Panel1);
        this.Controls.Add(this.ListBox3);
        this.Controls.Add(this.ListBox2);
        this.Controls.Add(this.ListBox1);
        this.Controls.Add(this.MenuStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.Name = "Form1";
        this.Text = "簡単郵便番号検索(VB2005 Ver1.0)";
        this.Panel5.ResumeLayout(false);
        this.Panel6.ResumeLayout(false);
        this.Panel6.PerformLayout();
        this.Panel7.ResumeLayout(false);
        this.Panel7.PerformLayout();
        this.Panel2.ResumeLayout(false);
        this.Panel4.ResumeLayout(false);
        this.Panel4.PerformLayout();
        this.Panel3.ResumeLayout(false);
        this.Panel3.PerformLayout();
        this.Panel1.ResumeLayout(false);
        this.Panel1.PerformLayout();
        this.MenuStrip1.ResumeLayout(false);
        this.MenuStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Every control property follows one pattern: the backing field holds the control. Setters for
    /// controls whose events are handled first detach the handler from the old control and then
    /// attach it to the new one, so reassigning a property never leaves a handler on a discarded
    /// control. Properties like this one, with no handled event, only store the value.
    /// </summary>
    internal virtual Panel Panel5
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel5;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._Panel5 = value;
        }
    }

    private Panel _Panel5;


    internal virtual Panel Panel6
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel6;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Panel6, Panel7, Panel4 and Panel3 all share Panel3_MouseLeave, which returns focus
            // to the search box when the pointer leaves an option group.
            if (this._Panel6 is not null)
                this._Panel6.MouseLeave -= this.Panel3_MouseLeave;
            this._Panel6 = value;
            if (this._Panel6 is not null)
                this._Panel6.MouseLeave += this.Panel3_MouseLeave;
        }
    }

    private Panel _Panel6;


    internal virtual RadioButton RadioButton7
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton7;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton7 = value;
        }
    }

    private RadioButton _RadioButton7;


    internal virtual RadioButton RadioButton8
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton8;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton8 = value;
        }
    }

    private RadioButton _RadioButton8;


    internal virtual Panel Panel7
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel7;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._Panel7 is not null)
                this._Panel7.MouseLeave -= this.Panel3_MouseLeave;
            this._Panel7 = value;
            if (this._Panel7 is not null)
                this._Panel7.MouseLeave += this.Panel3_MouseLeave;
        }
    }

    private Panel _Panel7;


    internal virtual RadioButton RadioButton9
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton9;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton9 = value;
        }
    }

    private RadioButton _RadioButton9;


    internal virtual RadioButton RadioButton10
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton10;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton10 = value;
        }
    }

    private RadioButton _RadioButton10;


    internal virtual Button Button3
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Button3;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Button3 runs the address search, also reached by Enter on non-numeric input.
            if (this._Button3 is not null)
                this._Button3.Click -= this.Button3_Click;
            this._Button3 = value;
            if (this._Button3 is not null)
                this._Button3.Click += this.Button3_Click;
        }
    }

    private Button _Button3;


    internal virtual Button Button2
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Button2;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Button2 runs the number search, also reached by Enter on all-digit input.
            if (this._Button2 is not null)
                this._Button2.Click -= this.Button2_Click;
            this._Button2 = value;
            if (this._Button2 is not null)
                this._Button2.Click += this.Button2_Click;
        }
    }

    private Button _Button2;


    internal virtual TextBox TextBox1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _TextBox1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // KeyPress is where Enter is routed to one of the two searches.
            if (this._TextBox1 is not null)
                this._TextBox1.KeyPress -= this.TextBox1_KeyPress;
            this._TextBox1 = value;
            if (this._TextBox1 is not null)
                this._TextBox1.KeyPress += this.TextBox1_KeyPress;
        }
    }

    private TextBox _TextBox1;


    internal virtual Button Button1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Button1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Button1 copies the selected ListBox3 entry to the clipboard.
            if (this._Button1 is not null)
                this._Button1.Click -= this.Button1_Click;
            this._Button1 = value;
            if (this._Button1 is not null)
                this._Button1.Click += this.Button1_Click;
        }
    }

    private Button _Button1;


    internal virtual Panel Panel2
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel2;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._Panel2 = value;
        }
    }

    private Panel _Panel2;


    internal virtual Panel Panel4
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel4;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._Panel4 is not null)
                this._Panel4.MouseLeave -= this.Panel3_MouseLeave;
            this._Panel4 = value;
            if (this._Panel4 is not null)
                this._Panel4.MouseLeave += this.Panel3_MouseLeave;
        }
    }

    private Panel _Panel4;


    internal virtual RadioButton RadioButton6
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton6;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton6 = value;
        }
    }

    private RadioButton _RadioButton6;


    internal virtual RadioButton RadioButton5
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton5;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton5 = value;
        }
    }

    private RadioButton _RadioButton5;


    internal virtual Panel Panel3
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel3;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._Panel3 is not null)
                this._Panel3.MouseLeave -= this.Panel3_MouseLeave;
            this._Panel3 = value;
            if (this._Panel3 is not null)
                this._Panel3.MouseLeave += this.Panel3_MouseLeave;
        }
    }

    private Panel _Panel3;


    internal virtual RadioButton RadioButton4
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton4;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton4 = value;
        }
    }

    private RadioButton _RadioButton4;


    internal virtual RadioButton RadioButton3
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton3;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton3 = value;
        }
    }

    private RadioButton _RadioButton3;


    internal virtual Panel Panel1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _Panel1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._Panel1 = value;
        }
    }

    private Panel _Panel1;


    internal virtual RadioButton RadioButton2
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton2;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._RadioButton2 = value;
        }
    }

    private RadioButton _RadioButton2;


    internal virtual RadioButton RadioButton1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _RadioButton1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Only RadioButton1 is wired: it shares Panel1 with RadioButton2, so checking either
            // one changes RadioButton1 and raises this event.
            if (this._RadioButton1 is not null)
                this._RadioButton1.CheckedChanged -= this.RadioButton1_CheckedChanged;
            this._RadioButton1 = value;
            if (this._RadioButton1 is not null)
                this._RadioButton1.CheckedChanged += this.RadioButton1_CheckedChanged;
        }
    }

    private RadioButton _RadioButton1;


    internal virtual ListBox ListBox3
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ListBox3;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._ListBox3 = value;
        }
    }

    private ListBox _ListBox3;


    internal virtual ListBox ListBox2
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ListBox2;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Clicking a city loads its entries into ListBox3.
            if (this._ListBox2 is not null)
                this._ListBox2.Click -= this.ListBox2_Click;
            this._ListBox2 = value;
            if (this._ListBox2 is not null)
                this._ListBox2.Click += this.ListBox2_Click;
        }
    }

    private ListBox _ListBox2;


    internal virtual ListBox ListBox1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ListBox1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            // Clicking a prefecture loads its cities into ListBox2.
            if (this._ListBox1 is not null)
                this._ListBox1.Click -= this.ListBox1_Click;
            this._ListBox1 = value;
            if (this._ListBox1 is not null)
                this._ListBox1.Click += this.ListBox1_Click;
        }
    }

    private ListBox _ListBox1;


    internal virtual MenuStrip MenuStrip1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _MenuStrip1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._MenuStrip1 = value;
        }
    }

    private MenuStrip _MenuStrip1;


    internal virtual ToolStripMenuItem ファイルFToolStripMenuItem
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ファイルFToolStripMenuItem;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._ファイルFToolStripMenuItem = value;
        }
    }

    private ToolStripMenuItem _ファイルFToolStripMenuItem;


    internal virtual ToolStripMenuItem mnuFileImport
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _mnuFileImport;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._mnuFileImport is not null)
                this._mnuFileImport.Click -= this.mnuFileImport_Click;
            this._mnuFileImport = value;
            if (this._mnuFileImport is not null)
                this._mnuFileImport.Click += this.mnuFileImport_Click;
        }
    }

    private ToolStripMenuItem _mnuFileImport;


    internal virtual ToolStripSeparator ToolStripMenuItem1
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ToolStripMenuItem1;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._ToolStripMenuItem1 = value;
        }
    }

    private ToolStripSeparator _ToolStripMenuItem1;


    internal virtual ToolStripMenuItem mnufileExit
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _mnufileExit;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._mnufileExit is not null)
                this._mnufileExit.Click -= this.mnufileExit_Click;
            this._mnufileExit = value;
            if (this._mnufileExit is not null)
                this._mnufileExit.Click += this.mnufileExit_Click;
        }
    }

    private ToolStripMenuItem _mnufileExit;


    internal virtual ToolStripMenuItem ヘルプHToolStripMenuItem
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _ヘルプHToolStripMenuItem;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            this._ヘルプHToolStripMenuItem = value;
        }
    }

    private ToolStripMenuItem _ヘルプHToolStripMenuItem;


    internal virtual ToolStripMenuItem mnuHelpOpen
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _mnuHelpOpen;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._mnuHelpOpen is not null)
                this._mnuHelpOpen.Click -= this.mnuHelpOpen_Click;
            this._mnuHelpOpen = value;
            if (this._mnuHelpOpen is not null)
                this._mnuHelpOpen.Click += this.mnuHelpOpen_Click;
        }
    }

    private ToolStripMenuItem _mnuHelpOpen;


    internal virtual ToolStripMenuItem mnuHelpJyoho
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        get
        {
            return _mnuHelpJyoho;
        }

        [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set
        {
            if (this._mnuHelpJyoho is not null)
                this._mnuHelpJyoho.Click -= this.mnuHelpJyoho_Click;
            this._mnuHelpJyoho = value;
            if (this._mnuHelpJyoho is not null)
                this._mnuHelpJyoho.Click += this.mnuHelpJyoho_Click;
        }
    }

    private ToolStripMenuItem _mnuHelpJyoho;

    #endregion

    /// <summary>
    /// The int array is marshalled as a pointer to its first element, which LB_SETTABSTOPS reads as
    /// the tab-stop list.
    /// </summary>
    [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int[] lParam);
    /// <summary>
    /// The low word of the result is the horizontal dialog base unit that sSetListBoxTabStop scales
    /// by.
    /// </summary>
    [DllImport("user32", EntryPoint = "GetDialogBaseUnits")]
    private static extern int GetDialogBaseUnits();
    /// <summary>
    /// Startup sequence: fill ListBox1 from ken.csv, read Startpos.txt, restore the option buttons,
    /// then restore the saved prefecture and city selections. Restoring them also fills ListBox2
    /// and ListBox3.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {
        string[] arreglo;
        string Renglon, Filename;
        int Pos1, Pos2;
        StreamReader sr2 = null;
        string[] Data;
        FilePath = Application.StartupPath;
        // StartupPath normally has no trailing separator, so one is added once here.
        if (!FilePath.EndsWith(@"\")) FilePath += @"\";
        try
        {
            Filename = FilePath + "ken.csv";
            // Each ken.csv line is "name,first,last". Quotes are stripped and commas become tabs,
            // so the line shows as aligned columns and splits back on tab into the city row range.
            var sr = new StreamReader(Filename, Encoding.GetEncoding("SHIFT_JIS"));
            ListBox1.Items.Clear();
            // Tab stops at 10 and 16 average-character widths for the name and the two row
            // numbers.
            sSetListBoxTabStop(ListBox1, 10, 16);
            while (sr.Peek() != -1)
            {
                Renglon = sr.ReadLine();
                Renglon = Renglon.Replace("\"", "").Replace(",", "\t");
                ListBox1.Items.Add(Renglon);
            }
            sr.Close();
            // Startpos.txt has ten lines in the order Form1_FormClosing writes them: two list
            // indexes, three counts, then five option states.
            sr2 = new StreamReader(FilePath + "Startpos.txt", Encoding.Default);
            Pos1 = Conversions.ToInteger(sr2.ReadLine());
            Pos2 = Conversions.ToInteger(sr2.ReadLine());
            kenMaxNo = Conversions.ToInteger(sr2.ReadLine());
            ctyMaxNo = Conversions.ToInteger(sr2.ReadLine());
            azaMaxNo = Conversions.ToInteger(sr2.ReadLine());
            // ReadLine returns null past the end of the file, so a file with fewer than ten lines
            // throws here and the catch reports it.
            Data = new string[] { sr2.ReadLine().ToString(), sr2.ReadLine().ToString(), sr2.ReadLine().ToString(), sr2.ReadLine().ToString(), sr2.ReadLine().ToString() };
            // A saved index of -1 means nothing was selected at close; the first row is used
            // instead.
            if (Pos1 == -1)
                Pos1 = 0;
            if (Pos2 == -1)
                Pos2 = 0;
            sr2.Close();
            // The flags were written as "True" or "False" by Conversions.ToString. The
            // case-insensitive compare checks the first button of each pair on "True", and any
            // other text checks its partner.
            if (Operators.CompareString(Data[0], "True", true) == 0)
            {
                RadioButton1.Checked = true;
                // Same placement as RadioButton1_CheckedChanged, set here directly so the layout
                // matches the restored option.
                Panel5.Location = new Point(252, 64);
                Panel5.Visible = true;
                Panel2.Visible = false;
            }
            else
            {
                RadioButton2.Checked = true;
                Panel2.Location = new Point(252, 64);
                Panel5.Visible = false;
                Panel2.Visible = true;
            }

            if (Operators.CompareString(Data[1], "True", true) == 0)
            {
                RadioButton3.Checked = true;
            }
            else
            {
                RadioButton4.Checked = true;
            }

            if (Operators.CompareString(Data[2], "True", true) == 0)
            {
                RadioButton5.Checked = true;
            }
            else
            {
                RadioButton6.Checked = true;
            }

            if (Operators.CompareString(Data[3], "True", true) == 0)
            {
                RadioButton7.Checked = true;
            }
            else
            {
                RadioButton8.Checked = true;
            }

            if (Operators.CompareString(Data[4], "True", true) == 0)
            {
                RadioButton9.Checked = true;
            }
            else
            {
                RadioButton10.Checked = true;
            }

            // Columns 1 and 2 of the selected prefecture line are the first and last city rows
            // passed to List2Show.
            ListBox1.SetSelected(Pos1, true);
            arreglo = Strings.Split(ListBox1.Items[Pos1].ToString(), "\t");
            List2Show(Conversions.ToInteger(arreglo[1]), Conversions.ToInteger(arreglo[2]));
            // Pos2 indexes the freshly filled ListBox2, so it must be below that prefecture's city
            // count or SetSelected throws into the catch.
            ListBox2.SetSelected(Pos2, true);
            ListBox3.Items.Clear();
            // ListBox3 is cleared first because List3Show only appends; columns 1 and 2 of the
            // selected city give its entry rows.
            List3Show(Conversions.ToInteger(Strings.Split(ListBox2.Items[ListBox2.SelectedIndex].ToString(), "\t")[1]), Conversions.ToInteger(Strings.Split(ListBox2.Items[ListBox2.SelectedIndex].ToString(), "\t")[2]));
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            // Closes the settings reader if it was opened before the failure.
            sr2?.Close();
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    private void List2Show(int first, int last)
    {
        int cANCHO = default, i = default, MaxDigi = default;
        string FileName;
        string Renglon;
        Graphics g;
        int NameLength;
        try
        {
            FileName = FilePath + "cty.csv";
            var sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            g = ListBox2.CreateGraphics();
            ListBox2.BeginUpdate();
            ListBox2.Items.Clear();
            ListBox2.HorizontalScrollbar = true;
            // Tab stops at 30 and 35 character widths leave room for the longer city names before
            // the two row numbers.
            sSetListBoxTabStop(ListBox2, 30, 35);
            while (sr.Peek() != -1)
            {
                Renglon = sr.ReadLine();
                // i is the 1-based number of the line just read; every line is read, even after
                // last.
                i = i + 1;
                if (i >= first & i <= last)
                {
                    // Only the name with the most characters is measured. For example, with names
                    // of 3, 5 and 4 characters only the 5-character name sets cANCHO. A line with
                    // no comma gives -1 and is never measured.
                    NameLength = Renglon.IndexOf(",");
                    if (MaxDigi < NameLength)
                    {
                        MaxDigi = NameLength;
                        cANCHO = (int)Math.Round(g.MeasureString(Renglon.Substring(0, Renglon.IndexOf(",")), ListBox2.Font).Width);
                    }

                    Renglon = Renglon.Replace("\"", "").Replace(",", "\t");
                    ListBox2.Items.Add(Renglon);
                }
            }
            sr.Close();
            g.Dispose();
            // The pixel width of that name becomes the scroll extent, so the horizontal scrollbar
            // can reach its end.
            ListBox2.HorizontalExtent = cANCHO;
            ListBox2.EndUpdate();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Appends aza.csv lines first..last (1-based, inclusive) to ListBox3 with commas shown as
    /// spaces. Callers clear the list before calling. The EndUpdate here pairs with the BeginUpdate
    /// in ListBox2_Click and runs on the failure path too.
    /// </summary>
    private void List3Show(int first, int last)
    {
        // i counts the lines consumed so far, so the next line read is line i + 1.
        int i = default;
        string FileName;
        string Renglon;
        try
        {
            FileName = FilePath + "aza.csv";
            var sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            while (sr.Peek() != -1)
            {
                if (i >= first - 1 & i <= last - 1)
                {
                    Renglon = sr.ReadLine();
                    i = i + 1;
                    Renglon = Renglon.Replace("\"", "").Replace(",", " ");
                    ListBox3.Items.Add(Renglon);
                }
                else if (i > last)
                {
                    break;
                }
                else
                {
                    sr.ReadLine();
                    i = i + 1;
                }
            }
            sr.Close();
            ListBox3.EndUpdate();
            // Returns focus to the search box so the user can type straight after picking a city.
            TextBox1.Focus();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            ListBox3.EndUpdate();
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Reads the selected prefecture's city row range and reloads ListBox2. With no selection,
    /// index -1 throws and is reported.
    /// </summary>
    private void ListBox1_Click(object sender, EventArgs e)
    {
        try
        {
            string[] arreglo;
            arreglo = Strings.Split(ListBox1.Items[ListBox1.SelectedIndex].ToString(), "\t");
            List2Show(Conversions.ToInteger(arreglo[1]), Conversions.ToInteger(arreglo[2]));
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Reloads ListBox3 for the selected city. BeginUpdate suspends redrawing until List3Show calls
    /// EndUpdate.
    /// </summary>
    private void ListBox2_Click(object sender, EventArgs e)
    {
        try
        {
            string[] arreglo2;
            ListBox3.BeginUpdate();
            ListBox3.Items.Clear();
            arreglo2 = Strings.Split(ListBox2.Items[ListBox2.SelectedIndex].ToString(), "\t");
            List3Show(Conversions.ToInteger(arreglo2[1]), Conversions.ToInteger(arreglo2[2]));
            TextBox1.Focus();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Closing runs Form1_FormClosing, which saves the current state.
    /// </summary>
    private void mnufileExit_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Number search: lists aza.csv entries whose code starts with the typed digits, up to 1000,
    /// followed by a count line.
    /// </summary>
    private void Button2_Click(object sender, EventArgs e)
    {
        int dato = default;
        string FileName;
        string Check, Renglon;
        try
        {
            FileName = FilePath + "aza.csv";
            var sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            Check = TextBox1.Text;
            // Empty input only beeps and leaves the list as it is.
            if (Strings.Len(Check) == 0)
            {
                sr.Close();
                Interaction.Beep();
                return;
            }

            // Full-width characters become half-width and hyphens are removed. For example,
            // "１２３４５" becomes "12345" and "123-45" becomes "12345".
            Check = Strings.StrConv(TextBox1.Text, Microsoft.VisualBasic.VbStrConv.Narrow);
            Check = Strings.Replace(Check, "-", "");
            ListBox3.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            // Lets the cleared list repaint before the long scan.
            Application.DoEvents();
            ListBox3.HorizontalScrollbar = false;
            while (sr.Peek() != -1)
            {
                Renglon = sr.ReadLine();
                // aza lines keep the quote that opened the code field, so a match at index 1 means
                // the input is a prefix of the code. For example, input "123" matches a line
                // starting with a quote followed by "1234567".
                if (Renglon.IndexOf(Check) == 1)
                {
                    dato = dato + 1;
                    Renglon = Renglon.Replace("\"", "").Replace(",", " ");
                    ListBox3.Items.Add(Renglon);
                    // Stops at 1000 matches and asks for a narrower search; the count line then
                    // shows 1000.
                    if (dato >= 1000)
                    {
                        Interaction.MsgBox("件数が多いので絞り込んで再度検索して下さい。");
                        break;
                    }
                }
            }

            sr.Close();
            // The count line is added even when nothing matched, and it reads 0 in that case.
            ListBox3.Items.Add("＊＊＊＊  " + Conversions.ToString(dato) + " 件 見つかりました　＊＊＊＊");
            TextBox1.Text = "";
            Cursor.Current = Cursors.Default;
            // Scrolls down so the count line at the end is visible.
            ListBox3.TopIndex = ListBox3.Items.Count - 1;
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Address search: lists aza.csv lines containing the typed text anywhere after the first
    /// character, with the same 1000 cap and count line as Button2_Click.
    /// </summary>
    private void Button3_Click(object sender, EventArgs e)
    {
        int dato = default;
        string FileName;
        string check, Renglon;
        try
        {
            FileName = FilePath + "aza.csv";
            var sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            // Unlike the number search, the text is not narrowed, so it must match the file's
            // character widths exactly.
            check = TextBox1.Text;
            if (Strings.Len(check) == 0)
            {
                sr.Close();
                Interaction.Beep();
                return;
            }

            ListBox3.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            ListBox3.HorizontalScrollbar = false;
            while (sr.Peek() != -1)
            {
                Renglon = sr.ReadLine();
                // Index 0 is the leading quote, so "> 0" accepts a match in any field, including
                // the code field.
                if (Renglon.IndexOf(check) > 0)
                {
                    dato = dato + 1;
                    Renglon = Renglon.Replace("\"", "").Replace(",", " ");
                    ListBox3.Items.Add(Renglon);
                    if (dato >= 1000)
                    {
                        Interaction.MsgBox("件数が多いので絞り込んで再度検索して下さい。");
                        break;
                    }
                }
            }

            sr.Close();
            ListBox3.Items.Add("＊＊＊＊  " + Conversions.ToString(dato) + " 件 見つかりました　＊＊＊＊");
            TextBox1.Text = "";
            Cursor.Current = Cursors.Default;
            ListBox3.TopIndex = ListBox3.Items.Count - 1;
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Copies either the code or the address of the selected ListBox3 entry, formatted by the
    /// current option buttons. Nothing happens when no entry is selected.
    /// </summary>
    private void Button1_Click(object sender, EventArgs e)
    {
        string strBuf, checkstr;
        string[] arreglo;
        try
        {
            if (ListBox3.SelectedIndex != -1)
            {
                // The commas were turned into spaces when the line was listed, so splitting on
                // spaces gives code, prefecture, city and town at indexes 0 to 3.
                arreglo = ListBox3.SelectedItem.ToString().Split(' ');
            }
            else
            {
                return;
            }

            // RadioButton1 selects copying the code; otherwise the address is copied.
            if (RadioButton1.Checked)
            {
                if (RadioButton7.Checked)
                    checkstr = arreglo[0];
                else
                {
                    checkstr = arreglo[0];
                    // Inserts the hyphen after three digits, so "1234567" becomes "123-4567".
                    // Input shorter than seven characters throws and is reported.
                    checkstr = checkstr.Substring(0, 3) + "-" + checkstr.Substring(3, 4);
                }

                // RadioButton9 copies full-width digits, otherwise half-width.
                if (RadioButton9.Checked)
                {
                    checkstr = Strings.StrConv(checkstr, Microsoft.VisualBasic.VbStrConv.Wide);
                }
                else
                {
                    checkstr = Strings.StrConv(checkstr, Microsoft.VisualBasic.VbStrConv.Narrow);
                }

                // The second argument keeps the text on the clipboard after the program exits.
                Clipboard.SetDataObject(checkstr, true);
            }
            else
            {
                // RadioButton3 leaves out the prefecture; otherwise it starts the address.
                if (RadioButton3.Checked)
                    strBuf = "";
                else
                {
                    strBuf = arreglo[1];
                }

                // Spaced format: prefecture "P", city "C" and town "T" give "P C T", or "C T"
                // without the prefecture. Joined format gives "PCT" or "CT".
                if (RadioButton5.Checked)
                {
                    // Only a prefecture part longer than one character gets a separating space, so
                    // an empty prefecture adds none.
                    if (strBuf.Length > 1)
                        strBuf += " ";
                    strBuf = strBuf + arreglo[2] + " " + arreglo[3];
                }
                else
                {
                    strBuf = strBuf + arreglo[2] + arreglo[3];
                }

                Clipboard.SetDataObject(strBuf, true);
            }
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Shows the number options (Panel5) when RadioButton1 is checked, otherwise the address
    /// options (Panel2), always at the same spot.
    /// </summary>
    private void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            Panel5.Location = new Point(252, 64);
            Panel5.Visible = true;
            Panel2.Visible = false;
        }
        else
        {
            Panel2.Location = new Point(252, 64);
            Panel5.Visible = false;
            Panel2.Visible = true;
        }

        TextBox1.Focus();
    }

    /// <summary>
    /// Enter starts a search instead of being handled by the text box. The input's form decides
    /// which search runs.
    /// </summary>
    private void TextBox1_KeyPress(object sender, KeyPressEventArgs e)
    {
        try
        {
            if ('\r' == e.KeyChar)
            {
                e.Handled = true;
                // Only full-width or half-width digits count as a number. Any other character, a
                // hyphen included, sends the text to the address search.
                if (Regex.IsMatch(TextBox1.Text, @"^[０-９0-9]+$")) // 数字のみか検査
                {
                    Button2.PerformClick();
                }
                else
                {
                    Button3.PerformClick();
                }
            }
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Asks the user to place KEN_ALL.CSV in the program folder, then runs Conversion only on OK.
    /// </summary>
    private void mnuFileImport_Click(object sender, EventArgs e)
    {
        string Msg = "郵便事業(株)のサイトから[全国一括]をダウンロードして解凍すると" + "\r\n" + "KEN_ALL.CSV が作成されますので、プログラムと同じフォルダ" + "\r\n" + "に入れてから実行して下さい。";
        var Ans = MessageBox.Show(this, Msg, "確認", MessageBoxButtons.OKCancel);
        if (Ans == DialogResult.OK)
            Conversion();
    }

    /// <summary>
    /// Rebuilds ken.csv, cty.csv and aza.csv from KEN_ALL.CSV, reloads the lists and updates the
    /// three counts. Trace for rows A/x, A/x, A/y, B/z: ken.csv gets "A,1,2" and "B,3,3". cty.csv
    /// gets "x,1,2", "y,3,3" and "z,4,4". aza.csv gets four lines.
    /// </summary>
    private void Conversion()
    {
        string OldKenName, OldCtyName;
        int MAXROW;
        string FileName;
        StreamWriter sw1 = null, sw2 = null, sw3 = null;
        string str, str2;
        int tot;
        StreamReader sr = null;
        FileInfo Borrar1;
        FileInfo Borrar2;
        FileInfo Borrar3;
        string[] Data;
        try
        {
            FileName = FilePath + "KEN_ALL.CSV";
            // Without the source file nothing is touched and the existing data files stay as they
            // are.
            if (!File.Exists(FileName))
            {
                MessageBox.Show("ファイル[" + FileName + "]は存在しません。");
                return;
            }

            ListBox1.Items.Clear();
            ListBox2.Items.Clear();
            ListBox3.Items.Clear();
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            // The old derived files are deleted before writing; a failure after this point leaves
            // them missing or partial.
            if (File.Exists(FilePath + "ken.csv"))
            {
                Borrar1 = new FileInfo(FilePath + "ken.csv");
                Borrar1.Delete();
            }

            if (File.Exists(FilePath + "cty.csv"))
            {
                Borrar2 = new FileInfo(FilePath + "cty.csv");
                Borrar2.Delete();
            }

            if (File.Exists(FilePath + "aza.csv"))
            {
                Borrar3 = new FileInfo(FilePath + "aza.csv");
                Borrar3.Delete();
            }

            sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            sw2 = new StreamWriter(FilePath + "ken.csv", false, Encoding.GetEncoding("SHIFT_JIS"));
            sw3 = new StreamWriter(FilePath + "cty.csv", false, Encoding.GetEncoding("SHIFT_JIS"));
            sw1 = new StreamWriter(FilePath + "aza.csv", false, Encoding.GetEncoding("SHIFT_JIS"));
            tot = 0;
            MAXROW = 0;
            OldKenName = "";
            OldCtyName = "";
            str2 = "";
            str = "";
            while (sr.Peek() != -1)
            {
                // tot is the 1-based number of the source row, which is also its row number in
                // aza.csv.
                tot = tot + 1;
                // A plain split on commas keeps each field's quotes. Column 2 is copied as the
                // code, and columns 6 and 7 are the prefecture and city grouping keys.
                Data = Strings.Split(sr.ReadLine(), ",");
                // The first row opens the first prefecture, starting at city row 1.
                if (Operators.CompareString(OldKenName, "", true) == 0)
                {
                    OldKenName = Data[6];
                    str2 = Data[6] + ",1,";
                }

                // The first row also opens the first city, so MAXROW becomes 1.
                if (Operators.CompareString(OldCtyName, "", true) == 0)
                {
                    MAXROW = MAXROW + 1;
                    OldCtyName = Data[7];
                    str = Data[7] + "," + Conversions.ToString(tot) + ",";
                }

                // This check runs before the city check, so MAXROW still counts only the finished
                // cities and closes the prefecture at its last city row. The new prefecture starts
                // at MAXROW + 1.
                if (!(Operators.CompareString(OldKenName, Data[6], true) == 0))
                {
                    str2 += Conversions.ToString(MAXROW);
                    sw2.WriteLine(str2);
                    OldKenName = Data[6];
                    str2 = Data[6] + "," + Conversions.ToString(MAXROW + 1) + ",";
                }

                // A new city closes the previous one at row tot - 1, opens at tot, and raises
                // MAXROW, the number of cities seen so far.
                if (!(Operators.CompareString(OldCtyName, Data[7], true) == 0))
                {
                    MAXROW = MAXROW + 1;
                    str += Conversions.ToString(tot - 1);
                    sw3.WriteLine(str);
                    OldCtyName = Data[7];
                    str = Data[7] + "," + Conversions.ToString(tot) + ",";
                }

                // One aza line per source row, holding the code, columns 6 and 7, and column 8.
                sw1.WriteLine(Data[2] + "," + Data[6] + "," + Data[7] + "," + Data[8]);
            }

            // After the last row the groups still open are closed at MAXROW and tot.
            sw2.WriteLine(str2 + Conversions.ToString(MAXROW));
            sw3.WriteLine(str + Conversions.ToString(tot));
            sr.Close();
            sw2.Close();
            sw3.Close();
            sw1.Close();
            // Reloads ListBox1 from the new ken.csv and selects the first prefecture and city, as
            // Form1_Load does with saved positions.
            FileName = FilePath + "ken.csv";
            sr = new StreamReader(FileName, Encoding.GetEncoding("SHIFT_JIS"));
            sSetListBoxTabStop(ListBox1, 10, 16);
            while (sr.Peek() != -1)
            {
                str2 = sr.ReadLine();
                str2 = str2.Replace("\"", "").Replace(",", "\t");
                ListBox1.Items.Add(str2);
            }

            sr.Close();
            ListBox1.SetSelected(0, true);
            Data = Strings.Split(ListBox1.Items[0].ToString(), "\t");
            List2Show(Conversions.ToInteger(Data[1]), Conversions.ToInteger(Data[2]));
            ListBox2.SetSelected(0, true);
            ListBox3.Items.Clear();
            Data = Strings.Split(ListBox2.Items[ListBox2.SelectedIndex].ToString(), "\t");
            List3Show(Conversions.ToInteger(Data[1]), Conversions.ToInteger(Data[2]));
            // The new counts are kept in memory and reach Startpos.txt only when the form closes.
            kenMaxNo = ListBox1.Items.Count;
            ctyMaxNo = MAXROW;
            azaMaxNo = tot;
            Cursor.Current = Cursors.Default;
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            // Closes whichever streams were opened before the failure.
            sr?.Close();
            sw1?.Close();
            sw2?.Close();
            sw3?.Close();
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Reports the last write time of ken.csv as the data date, together with the three stored
    /// counts.
    /// </summary>
    private void mnuHelpJyoho_Click(object sender, EventArgs e)
    {
        string filedata;
        string Msg;
        try
        {
            filedata = System.IO.File.GetLastWriteTime(FilePath + "ken.csv").ToLongDateString();
            // The "#,###" format groups thousands, so 124000 shows as "124,000".
            Msg = "最新データ更新日＝" + filedata + Constants.vbLf + "都道府県データ数＝" + Conversions.ToString(kenMaxNo) + Constants.vbLf + "市郡町村データ数＝" + Strings.Format(ctyMaxNo, "#,###") + Constants.vbLf + "全郵便番号データ＝" + Strings.Format(azaMaxNo, "#,###") + "\n\n簡単郵便番号検索(VB2005 Ver1.0)\nCopyright(c) 2011 LantaNia(Dordavex)  ";
            MessageBox.Show(Msg, "更新情報", MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Opens readme.txt from the program folder with its associated application; a missing file is
    /// reported.
    /// </summary>
    private void mnuHelpOpen_Click(object sender, EventArgs e)
    {
        try
        {
            Process.Start(FilePath + "readme.txt");
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Saves the ten lines that Form1_Load reads back, in the same order. A selection index of -1
    /// is saved as is and mapped to 0 at load.
    /// </summary>
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {

            int Pos1, Pos2;
            var sw2 = new StreamWriter(FilePath + "Startpos.txt", false, Encoding.Default);
            Pos1 = ListBox1.SelectedIndex;
            Pos2 = ListBox2.SelectedIndex;
            sw2.Write(Conversions.ToString(Pos1) + "\r\n");
            sw2.Write(Conversions.ToString(Pos2) + "\r\n");
            sw2.Write(Conversions.ToString(kenMaxNo) + "\r\n");
            sw2.Write(Conversions.ToString(ctyMaxNo) + "\r\n");
            sw2.Write(Conversions.ToString(azaMaxNo) + "\r\n");
            sw2.Write(Conversions.ToString(RadioButton1.Checked) + "\r\n");
            sw2.Write(Conversions.ToString(RadioButton3.Checked) + "\r\n");
            sw2.Write(Conversions.ToString(RadioButton5.Checked) + "\r\n");
            sw2.Write(Conversions.ToString(RadioButton7.Checked) + "\r\n");
            sw2.Write(Conversions.ToString(RadioButton9.Checked) + "\r\n");
            sw2.Close();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Converts tab positions given in average-character widths to the units sent with
    /// LB_SETTABSTOPS, then applies them to the list box.
    /// </summary>
    private void sSetListBoxTabStop(ListBox myControl, params int[] TabPos)
    {
        int dwDialogBaseUnits, i, iCharWidth, Num;
        int[] TabStops;
        try
        {
            // UBound returns the last index, so Num + 1 is the number of tab stops.
            Num = Information.UBound(TabPos, 1);
            TabStops = new int[Num + 1];
            dwDialogBaseUnits = GetDialogBaseUnits();
            // Half the horizontal base unit is used as the scale. For example, a low word of 8
            // gives 4, so a position of 10 becomes 40.
            iCharWidth = (dwDialogBaseUnits & 0xFFFF) / 2;
            for (i = 0; i <= Num; i++)
                TabStops[i] = TabPos[i] * iCharWidth;
            SendMessage(myControl.Handle, LB_SETTABSTOPS, Num + 1, TabStops);
            myControl.Refresh();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            MessageBox.Show(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    /// <summary>
    /// Moves focus back to the search box, so leaving an option group needs no click before typing.
    /// </summary>
    private void Panel3_MouseLeave(object sender, EventArgs e)
    {
        TextBox1.Focus();
    }
}
