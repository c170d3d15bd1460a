namespace ShutDownExManager
{
    partial class FormMain
    {
        #region コンポーネント デザイナ
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelStatus2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.RememberWakeUpTime = new System.Windows.Forms.CheckBox();
            this.RememberShutdownTime = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.coreComponent1 = new ShutDownExCore.CoreComponent(this.components);
            this.timerMain = new System.Timers.Timer();
            this.timerService = new System.Timers.Timer();
            this.groupBox0 = new System.Windows.Forms.GroupBox();
            this.labelTimer2 = new System.Windows.Forms.Label();
            this.labelTimer1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerService)).BeginInit();
            this.groupBox0.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "ShutDownExManager";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSet,
            this.toolStripMenuItemMon,
            this.toolStripMenuItemExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(135, 70);
            // 
            // toolStripMenuItemSet
            // 
            this.toolStripMenuItemSet.Name = "toolStripMenuItemSet";
            this.toolStripMenuItemSet.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemSet.Text = "設定";
            this.toolStripMenuItemSet.Click += new System.EventHandler(this.toolStripMenuItemSet_Click);
            // 
            // toolStripMenuItemMon
            // 
            this.toolStripMenuItemMon.Name = "toolStripMenuItemMon";
            this.toolStripMenuItemMon.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemMon.Text = "モニター表示";
            this.toolStripMenuItemMon.Click += new System.EventHandler(this.toolStripMenuItemMon_Click);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItemExit.Text = "モニター終了";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelStatus2);
            this.groupBox2.Location = new System.Drawing.Point(12, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(320, 40);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "復帰時刻";
            // 
            // labelStatus2
            // 
            this.labelStatus2.AutoSize = true;
            this.labelStatus2.Location = new System.Drawing.Point(6, 15);
            this.labelStatus2.Name = "labelStatus2";
            this.labelStatus2.Size = new System.Drawing.Size(35, 12);
            this.labelStatus2.TabIndex = 0;
            this.labelStatus2.Text = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelStatus1);
            this.groupBox1.Location = new System.Drawing.Point(12, 77);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(320, 40);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "終了時刻と終了方法";
            // 
            // labelStatus1
            // 
            this.labelStatus1.AutoSize = true;
            this.labelStatus1.Location = new System.Drawing.Point(6, 15);
            this.labelStatus1.Name = "labelStatus1";
            this.labelStatus1.Size = new System.Drawing.Size(35, 12);
            this.labelStatus1.TabIndex = 0;
            this.labelStatus1.Text = "label1";
            // 
            // RememberWakeUpTime
            // 
            this.RememberWakeUpTime.AutoSize = true;
            this.RememberWakeUpTime.Checked = true;
            this.RememberWakeUpTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RememberWakeUpTime.Location = new System.Drawing.Point(123, 171);
            this.RememberWakeUpTime.Name = "RememberWakeUpTime";
            this.RememberWakeUpTime.Size = new System.Drawing.Size(105, 16);
            this.RememberWakeUpTime.TabIndex = 5;
            this.RememberWakeUpTime.Text = "復帰時刻を記録";
            this.RememberWakeUpTime.UseVisualStyleBackColor = true;
            // 
            // RememberShutdownTime
            // 
            this.RememberShutdownTime.AutoSize = true;
            this.RememberShutdownTime.Checked = true;
            this.RememberShutdownTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RememberShutdownTime.Location = new System.Drawing.Point(12, 170);
            this.RememberShutdownTime.Name = "RememberShutdownTime";
            this.RememberShutdownTime.Size = new System.Drawing.Size(105, 16);
            this.RememberShutdownTime.TabIndex = 4;
            this.RememberShutdownTime.Text = "終了時刻を記録";
            this.RememberShutdownTime.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(250, 171);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(82, 26);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Interval = 1000;
            this.timerMain.SynchronizingObject = this;
            this.timerMain.Elapsed += new System.Timers.ElapsedEventHandler(this.timerMain_Elapsed);
            // 
            // timerService
            // 
            this.timerService.Enabled = true;
            this.timerService.Interval = 1000;
            this.timerService.SynchronizingObject = this;
            this.timerService.Elapsed += new System.Timers.ElapsedEventHandler(this.timerService_Elapsed);
            // 
            // groupBox0
            // 
            this.groupBox0.Controls.Add(this.labelTimer2);
            this.groupBox0.Controls.Add(this.labelTimer1);
            this.groupBox0.Location = new System.Drawing.Point(12, 6);
            this.groupBox0.Name = "groupBox0";
            this.groupBox0.Size = new System.Drawing.Size(320, 65);
            this.groupBox0.TabIndex = 1;
            this.groupBox0.TabStop = false;
            // 
            // labelTimer2
            // 
            this.labelTimer2.AutoSize = true;
            this.labelTimer2.Location = new System.Drawing.Point(6, 37);
            this.labelTimer2.Name = "labelTimer2";
            this.labelTimer2.Size = new System.Drawing.Size(35, 12);
            this.labelTimer2.TabIndex = 1;
            this.labelTimer2.Text = "label1";
            // 
            // labelTimer1
            // 
            this.labelTimer1.AutoSize = true;
            this.labelTimer1.Location = new System.Drawing.Point(6, 15);
            this.labelTimer1.Name = "labelTimer1";
            this.labelTimer1.Size = new System.Drawing.Size(35, 12);
            this.labelTimer1.TabIndex = 0;
            this.labelTimer1.Text = "label1";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 201);
            this.Controls.Add(this.groupBox0);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.RememberShutdownTime);
            this.Controls.Add(this.RememberWakeUpTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShutDownExマネージャ";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timerMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timerService)).EndInit();
            this.groupBox0.ResumeLayout(false);
            this.groupBox0.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
