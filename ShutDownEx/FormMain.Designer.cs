namespace ShutDownEx
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnNormalShutDown = new System.Windows.Forms.Button();
            this.btnForceShutDown = new System.Windows.Forms.Button();
            this.btnRebbot = new System.Windows.Forms.Button();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageNow = new System.Windows.Forms.TabPage();
            this.btnSleep = new System.Windows.Forms.Button();
            this.btnStandBy = new System.Windows.Forms.Button();
            this.btnHibernation = new System.Windows.Forms.Button();
            this.btnLock = new System.Windows.Forms.Button();
            this.btnLogOff = new System.Windows.Forms.Button();
            this.tabPageEditTime = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
            this.radioButtonEveryMonth = new System.Windows.Forms.RadioButton();
            this.radioButtonEveryWeek = new System.Windows.Forms.RadioButton();
            this.radioButtonEveryDay = new System.Windows.Forms.RadioButton();
            this.buttonSet = new System.Windows.Forms.Button();
            this.WakeUpTime = new System.Windows.Forms.GroupBox();
            this.comboBoxWakeUp = new System.Windows.Forms.ComboBox();
            this.btnLoad2 = new System.Windows.Forms.Button();
            this.btnMinutesTo02 = new System.Windows.Forms.Button();
            this.btnReset2 = new System.Windows.Forms.Button();
            this.btn12Hours2 = new System.Windows.Forms.Button();
            this.btn5Minutes2 = new System.Windows.Forms.Button();
            this.btn1Day2 = new System.Windows.Forms.Button();
            this.btn1Week2 = new System.Windows.Forms.Button();
            this.btn1Month2 = new System.Windows.Forms.Button();
            this.btn1Hour2 = new System.Windows.Forms.Button();
            this.btn30Minutes2 = new System.Windows.Forms.Button();
            this.dateTimePickerDate2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime2 = new System.Windows.Forms.DateTimePicker();
            this.checkBoxWakeUp = new System.Windows.Forms.CheckBox();
            this.ShutDownTime = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.comboBoxShutDown = new System.Windows.Forms.ComboBox();
            this.btnMinutesTo0 = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btn12Hours = new System.Windows.Forms.Button();
            this.btn5Minutes = new System.Windows.Forms.Button();
            this.btn1Day = new System.Windows.Forms.Button();
            this.btn1Week = new System.Windows.Forms.Button();
            this.btn1Month = new System.Windows.Forms.Button();
            this.btn1Hour = new System.Windows.Forms.Button();
            this.btn30Minutes = new System.Windows.Forms.Button();
            this.ShutDownMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonSleep = new System.Windows.Forms.RadioButton();
            this.radioButtonStandBy = new System.Windows.Forms.RadioButton();
            this.radioButtonHibernation = new System.Windows.Forms.RadioButton();
            this.radioButtonLogOff = new System.Windows.Forms.RadioButton();
            this.radioButtonReboot = new System.Windows.Forms.RadioButton();
            this.radioButtonShutDown = new System.Windows.Forms.RadioButton();
            this.tabPageService = new System.Windows.Forms.TabPage();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPageNTP = new System.Windows.Forms.TabPage();
            this.labelNTP = new System.Windows.Forms.Label();
            this.buttonNTP = new System.Windows.Forms.Button();
            this.comboBoxNTPServer = new System.Windows.Forms.ComboBox();
            this.RememberWakeUpTime = new System.Windows.Forms.CheckBox();
            this.RememberShutdownTime = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolStripMenuItemSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.coreComponent1 = new ShutDownExCore.CoreComponent(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageNow.SuspendLayout();
            this.tabPageEditTime.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.WakeUpTime.SuspendLayout();
            this.ShutDownTime.SuspendLayout();
            this.ShutDownMethod.SuspendLayout();
            this.tabPageService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageNTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNormalShutDown
            // 
            this.btnNormalShutDown.Location = new System.Drawing.Point(6, 43);
            this.btnNormalShutDown.Name = "btnNormalShutDown";
            this.btnNormalShutDown.Size = new System.Drawing.Size(103, 23);
            this.btnNormalShutDown.TabIndex = 1;
            this.btnNormalShutDown.Text = "通常シャットダウン";
            this.btnNormalShutDown.UseVisualStyleBackColor = true;
            this.btnNormalShutDown.Click += new System.EventHandler(this.btnNormalShutDown_Click);
            // 
            // btnForceShutDown
            // 
            this.btnForceShutDown.Location = new System.Drawing.Point(6, 14);
            this.btnForceShutDown.Name = "btnForceShutDown";
            this.btnForceShutDown.Size = new System.Drawing.Size(103, 23);
            this.btnForceShutDown.TabIndex = 0;
            this.btnForceShutDown.Text = "強制シャットダウン";
            this.btnForceShutDown.UseVisualStyleBackColor = true;
            this.btnForceShutDown.Click += new System.EventHandler(this.btnForceShutDown_Click);
            // 
            // btnRebbot
            // 
            this.btnRebbot.Location = new System.Drawing.Point(6, 72);
            this.btnRebbot.Name = "btnRebbot";
            this.btnRebbot.Size = new System.Drawing.Size(103, 23);
            this.btnRebbot.TabIndex = 2;
            this.btnRebbot.Text = "再起動";
            this.btnRebbot.UseVisualStyleBackColor = true;
            this.btnRebbot.Click += new System.EventHandler(this.btnRebbot_Click);
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Value = System.DateTime.Now;
            this.dateTimePickerDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDate.Location = new System.Drawing.Point(6, 21);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(125, 19);
            this.dateTimePickerDate.TabIndex = 0;
            this.dateTimePickerDate.ValueChanged += new System.EventHandler(this.dateTimePickerDate_ValueChanged);
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.Value = System.DateTime.Now;
            this.dateTimePickerTime.CustomFormat = "";
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerTime.Location = new System.Drawing.Point(137, 21);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Size = new System.Drawing.Size(69, 19);
            this.dateTimePickerTime.TabIndex = 1;
            this.dateTimePickerTime.ValueChanged += new System.EventHandler(this.dateTimePickerTime_ValueChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageNow);
            this.tabControl1.Controls.Add(this.tabPageEditTime);
            this.tabControl1.Controls.Add(this.tabPageService);
            this.tabControl1.Controls.Add(this.tabPageNTP);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(340, 334);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageNow
            // 
            this.tabPageNow.Controls.Add(this.btnSleep);
            this.tabPageNow.Controls.Add(this.btnStandBy);
            this.tabPageNow.Controls.Add(this.btnHibernation);
            this.tabPageNow.Controls.Add(this.btnLock);
            this.tabPageNow.Controls.Add(this.btnLogOff);
            this.tabPageNow.Controls.Add(this.btnRebbot);
            this.tabPageNow.Controls.Add(this.btnNormalShutDown);
            this.tabPageNow.Controls.Add(this.btnForceShutDown);
            this.tabPageNow.Location = new System.Drawing.Point(4, 22);
            this.tabPageNow.Name = "tabPageNow";
            this.tabPageNow.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNow.Size = new System.Drawing.Size(332, 308);
            this.tabPageNow.TabIndex = 0;
            this.tabPageNow.Text = "即実行";
            this.tabPageNow.UseVisualStyleBackColor = true;
            // 
            // btnSleep
            // 
            this.btnSleep.Location = new System.Drawing.Point(6, 217);
            this.btnSleep.Name = "btnSleep";
            this.btnSleep.Size = new System.Drawing.Size(103, 23);
            this.btnSleep.TabIndex = 7;
            this.btnSleep.Text = "スリープ";
            this.btnSleep.UseVisualStyleBackColor = true;
            this.btnSleep.Click += new System.EventHandler(this.btnSleep_Click);
            // 
            // btnStandBy
            // 
            this.btnStandBy.Location = new System.Drawing.Point(6, 188);
            this.btnStandBy.Name = "btnStandBy";
            this.btnStandBy.Size = new System.Drawing.Size(103, 23);
            this.btnStandBy.TabIndex = 6;
            this.btnStandBy.Text = "スタンバイ";
            this.btnStandBy.UseVisualStyleBackColor = true;
            this.btnStandBy.Click += new System.EventHandler(this.btnStandBy_Click);
            // 
            // btnHibernation
            // 
            this.btnHibernation.Location = new System.Drawing.Point(6, 159);
            this.btnHibernation.Name = "btnHibernation";
            this.btnHibernation.Size = new System.Drawing.Size(103, 23);
            this.btnHibernation.TabIndex = 5;
            this.btnHibernation.Text = "休止状態";
            this.btnHibernation.UseVisualStyleBackColor = true;
            this.btnHibernation.Click += new System.EventHandler(this.btnHibernation_Click);
            // 
            // btnLock
            // 
            this.btnLock.Location = new System.Drawing.Point(6, 130);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(103, 23);
            this.btnLock.TabIndex = 4;
            this.btnLock.Text = "ロック";
            this.btnLock.UseVisualStyleBackColor = true;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnLogOff
            // 
            this.btnLogOff.Location = new System.Drawing.Point(6, 101);
            this.btnLogOff.Name = "btnLogOff";
            this.btnLogOff.Size = new System.Drawing.Size(103, 23);
            this.btnLogOff.TabIndex = 3;
            this.btnLogOff.Text = "ログオフ";
            this.btnLogOff.UseVisualStyleBackColor = true;
            this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
            // 
            // tabPageEditTime
            // 
            this.tabPageEditTime.Controls.Add(this.groupBox3);
            this.tabPageEditTime.Controls.Add(this.buttonSet);
            this.tabPageEditTime.Controls.Add(this.WakeUpTime);
            this.tabPageEditTime.Controls.Add(this.ShutDownTime);
            this.tabPageEditTime.Controls.Add(this.ShutDownMethod);
            this.tabPageEditTime.Location = new System.Drawing.Point(4, 22);
            this.tabPageEditTime.Name = "tabPageEditTime";
            this.tabPageEditTime.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEditTime.Size = new System.Drawing.Size(332, 308);
            this.tabPageEditTime.TabIndex = 1;
            this.tabPageEditTime.Text = "日時設定";
            this.tabPageEditTime.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxRepeat);
            this.groupBox3.Controls.Add(this.radioButtonEveryMonth);
            this.groupBox3.Controls.Add(this.radioButtonEveryWeek);
            this.groupBox3.Controls.Add(this.radioButtonEveryDay);
            this.groupBox3.Location = new System.Drawing.Point(224, 167);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(102, 87);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "繰り返し ";
            // 
            // checkBoxRepeat
            // 
            this.checkBoxRepeat.AutoSize = true;
            this.checkBoxRepeat.Location = new System.Drawing.Point(56, 0);
            this.checkBoxRepeat.Name = "checkBoxRepeat";
            this.checkBoxRepeat.Size = new System.Drawing.Size(15, 14);
            this.checkBoxRepeat.TabIndex = 0;
            this.checkBoxRepeat.UseVisualStyleBackColor = true;
            this.checkBoxRepeat.CheckedChanged += new System.EventHandler(this.checkBoxRepeat_CheckedChanged);
            // 
            // radioButtonEveryMonth
            // 
            this.radioButtonEveryMonth.AutoSize = true;
            this.radioButtonEveryMonth.Location = new System.Drawing.Point(6, 62);
            this.radioButtonEveryMonth.Name = "radioButtonEveryMonth";
            this.radioButtonEveryMonth.Size = new System.Drawing.Size(83, 16);
            this.radioButtonEveryMonth.TabIndex = 3;
            this.radioButtonEveryMonth.Text = "毎月（1-28）";
            this.radioButtonEveryMonth.UseVisualStyleBackColor = true;
            this.radioButtonEveryMonth.CheckedChanged += new System.EventHandler(this.radioButtonEveryMonth_CheckedChanged);
            // 
            // radioButtonEveryWeek
            // 
            this.radioButtonEveryWeek.AutoSize = true;
            this.radioButtonEveryWeek.Location = new System.Drawing.Point(6, 40);
            this.radioButtonEveryWeek.Name = "radioButtonEveryWeek";
            this.radioButtonEveryWeek.Size = new System.Drawing.Size(47, 16);
            this.radioButtonEveryWeek.TabIndex = 2;
            this.radioButtonEveryWeek.Text = "毎週";
            this.radioButtonEveryWeek.UseVisualStyleBackColor = true;
            this.radioButtonEveryWeek.CheckedChanged += new System.EventHandler(this.radioButtonEveryWeek_CheckedChanged);
            // 
            // radioButtonEveryDay
            // 
            this.radioButtonEveryDay.AutoSize = true;
            this.radioButtonEveryDay.Checked = true;
            this.radioButtonEveryDay.Location = new System.Drawing.Point(6, 18);
            this.radioButtonEveryDay.Name = "radioButtonEveryDay";
            this.radioButtonEveryDay.Size = new System.Drawing.Size(47, 16);
            this.radioButtonEveryDay.TabIndex = 1;
            this.radioButtonEveryDay.TabStop = true;
            this.radioButtonEveryDay.Text = "毎日";
            this.radioButtonEveryDay.UseVisualStyleBackColor = true;
            this.radioButtonEveryDay.CheckedChanged += new System.EventHandler(this.radioButtonEveryDay_CheckedChanged);
            // 
            // buttonSet
            // 
            this.buttonSet.Location = new System.Drawing.Point(244, 277);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(82, 26);
            this.buttonSet.TabIndex = 1;
            this.buttonSet.Text = "設定";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // WakeUpTime
            // 
            this.WakeUpTime.Controls.Add(this.comboBoxWakeUp);
            this.WakeUpTime.Controls.Add(this.btnLoad2);
            this.WakeUpTime.Controls.Add(this.btnMinutesTo02);
            this.WakeUpTime.Controls.Add(this.btnReset2);
            this.WakeUpTime.Controls.Add(this.btn12Hours2);
            this.WakeUpTime.Controls.Add(this.btn5Minutes2);
            this.WakeUpTime.Controls.Add(this.btn1Day2);
            this.WakeUpTime.Controls.Add(this.btn1Week2);
            this.WakeUpTime.Controls.Add(this.btn1Month2);
            this.WakeUpTime.Controls.Add(this.btn1Hour2);
            this.WakeUpTime.Controls.Add(this.btn30Minutes2);
            this.WakeUpTime.Controls.Add(this.dateTimePickerDate2);
            this.WakeUpTime.Controls.Add(this.dateTimePickerTime2);
            this.WakeUpTime.Controls.Add(this.checkBoxWakeUp);
            this.WakeUpTime.Location = new System.Drawing.Point(6, 143);
            this.WakeUpTime.Name = "WakeUpTime";
            this.WakeUpTime.Size = new System.Drawing.Size(212, 160);
            this.WakeUpTime.TabIndex = 3;
            this.WakeUpTime.TabStop = false;
            this.WakeUpTime.Text = "復帰時刻";
            // 
            // comboBoxWakeUp
            // 
            this.comboBoxWakeUp.FormattingEnabled = true;
            this.comboBoxWakeUp.Location = new System.Drawing.Point(7, 128);
            this.comboBoxWakeUp.Name = "comboBoxWakeUp";
            this.comboBoxWakeUp.Size = new System.Drawing.Size(34, 20);
            this.comboBoxWakeUp.TabIndex = 11;
            // 
            // btnLoad2
            // 
            this.btnLoad2.Location = new System.Drawing.Point(98, 125);
            this.btnLoad2.Name = "btnLoad2";
            this.btnLoad2.Size = new System.Drawing.Size(40, 23);
            this.btnLoad2.TabIndex = 12;
            this.btnLoad2.Text = "Load";
            this.btnLoad2.UseVisualStyleBackColor = true;
            this.btnLoad2.Click += new System.EventHandler(this.btnLoad2_Click);
            // 
            // btnMinutesTo02
            // 
            this.btnMinutesTo02.Location = new System.Drawing.Point(144, 124);
            this.btnMinutesTo02.Name = "btnMinutesTo02";
            this.btnMinutesTo02.Size = new System.Drawing.Size(40, 23);
            this.btnMinutesTo02.TabIndex = 13;
            this.btnMinutesTo02.Text = "M->0";
            this.btnMinutesTo02.UseVisualStyleBackColor = true;
            this.btnMinutesTo02.Click += new System.EventHandler(this.btnMinutesTo02_Click);
            // 
            // btnReset2
            // 
            this.btnReset2.Location = new System.Drawing.Point(144, 67);
            this.btnReset2.Name = "btnReset2";
            this.btnReset2.Size = new System.Drawing.Size(40, 23);
            this.btnReset2.TabIndex = 6;
            this.btnReset2.Text = "Now";
            this.btnReset2.UseVisualStyleBackColor = true;
            this.btnReset2.Click += new System.EventHandler(this.btnReset2_Click);
            // 
            // btn12Hours2
            // 
            this.btn12Hours2.Location = new System.Drawing.Point(6, 96);
            this.btn12Hours2.Name = "btn12Hours2";
            this.btn12Hours2.Size = new System.Drawing.Size(40, 23);
            this.btn12Hours2.TabIndex = 7;
            this.btn12Hours2.Text = "+12h";
            this.btn12Hours2.UseVisualStyleBackColor = true;
            this.btn12Hours2.Click += new System.EventHandler(this.btn12Hours2_Click);
            // 
            // btn5Minutes2
            // 
            this.btn5Minutes2.Location = new System.Drawing.Point(144, 96);
            this.btn5Minutes2.Name = "btn5Minutes2";
            this.btn5Minutes2.Size = new System.Drawing.Size(40, 23);
            this.btn5Minutes2.TabIndex = 10;
            this.btn5Minutes2.Text = "+5m";
            this.btn5Minutes2.UseVisualStyleBackColor = true;
            this.btn5Minutes2.Click += new System.EventHandler(this.btn5Minutes2_Click);
            // 
            // btn1Day2
            // 
            this.btn1Day2.Location = new System.Drawing.Point(98, 67);
            this.btn1Day2.Name = "btn1Day2";
            this.btn1Day2.Size = new System.Drawing.Size(40, 23);
            this.btn1Day2.TabIndex = 5;
            this.btn1Day2.Text = "+1D";
            this.btn1Day2.UseVisualStyleBackColor = true;
            this.btn1Day2.Click += new System.EventHandler(this.btn1Day2_Click);
            // 
            // btn1Week2
            // 
            this.btn1Week2.Location = new System.Drawing.Point(52, 67);
            this.btn1Week2.Name = "btn1Week2";
            this.btn1Week2.Size = new System.Drawing.Size(40, 23);
            this.btn1Week2.TabIndex = 4;
            this.btn1Week2.Text = "+1W";
            this.btn1Week2.UseVisualStyleBackColor = true;
            this.btn1Week2.Click += new System.EventHandler(this.btn1Week2_Click);
            // 
            // btn1Month2
            // 
            this.btn1Month2.Location = new System.Drawing.Point(6, 67);
            this.btn1Month2.Name = "btn1Month2";
            this.btn1Month2.Size = new System.Drawing.Size(40, 23);
            this.btn1Month2.TabIndex = 3;
            this.btn1Month2.Text = "+1M";
            this.btn1Month2.UseVisualStyleBackColor = true;
            this.btn1Month2.Click += new System.EventHandler(this.btn1Month2_Click);
            // 
            // btn1Hour2
            // 
            this.btn1Hour2.Location = new System.Drawing.Point(52, 96);
            this.btn1Hour2.Name = "btn1Hour2";
            this.btn1Hour2.Size = new System.Drawing.Size(40, 23);
            this.btn1Hour2.TabIndex = 8;
            this.btn1Hour2.Text = "+1h";
            this.btn1Hour2.UseVisualStyleBackColor = true;
            this.btn1Hour2.Click += new System.EventHandler(this.btn1Hour2_Click);
            // 
            // btn30Minutes2
            // 
            this.btn30Minutes2.Location = new System.Drawing.Point(98, 96);
            this.btn30Minutes2.Name = "btn30Minutes2";
            this.btn30Minutes2.Size = new System.Drawing.Size(40, 23);
            this.btn30Minutes2.TabIndex = 9;
            this.btn30Minutes2.Text = "+30m";
            this.btn30Minutes2.UseVisualStyleBackColor = true;
            this.btn30Minutes2.Click += new System.EventHandler(this.btn30Minutes2_Click);
            // 
            // dateTimePickerDate2
            // 
            this.dateTimePickerDate2.Value = System.DateTime.Now;
            this.dateTimePickerDate2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDate2.Location = new System.Drawing.Point(6, 42);
            this.dateTimePickerDate2.Name = "dateTimePickerDate2";
            this.dateTimePickerDate2.Size = new System.Drawing.Size(125, 19);
            this.dateTimePickerDate2.TabIndex = 1;
            this.dateTimePickerDate2.ValueChanged += new System.EventHandler(this.dateTimePickerDate2_ValueChanged);
            // 
            // dateTimePickerTime2
            // 
            this.dateTimePickerTime2.Value = System.DateTime.Now.AddMinutes(10D);
            this.dateTimePickerTime2.CustomFormat = "";
            this.dateTimePickerTime2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTime2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerTime2.Location = new System.Drawing.Point(137, 42);
            this.dateTimePickerTime2.Name = "dateTimePickerTime2";
            this.dateTimePickerTime2.ShowUpDown = true;
            this.dateTimePickerTime2.Size = new System.Drawing.Size(69, 19);
            this.dateTimePickerTime2.TabIndex = 2;
            this.dateTimePickerTime2.ValueChanged += new System.EventHandler(this.dateTimePickerTime2_ValueChanged);
            // 
            // checkBoxWakeUp
            // 
            this.checkBoxWakeUp.AutoSize = true;
            this.checkBoxWakeUp.Location = new System.Drawing.Point(10, 20);
            this.checkBoxWakeUp.Name = "checkBoxWakeUp";
            this.checkBoxWakeUp.Size = new System.Drawing.Size(124, 16);
            this.checkBoxWakeUp.TabIndex = 0;
            this.checkBoxWakeUp.Text = "指定時刻に復帰する";
            this.checkBoxWakeUp.UseVisualStyleBackColor = true;
            this.checkBoxWakeUp.CheckedChanged += new System.EventHandler(this.checkBoxWakeUp_CheckedChanged);
            // 
            // ShutDownTime
            // 
            this.ShutDownTime.Controls.Add(this.btnLoad);
            this.ShutDownTime.Controls.Add(this.comboBoxShutDown);
            this.ShutDownTime.Controls.Add(this.btnMinutesTo0);
            this.ShutDownTime.Controls.Add(this.btnReset);
            this.ShutDownTime.Controls.Add(this.btn12Hours);
            this.ShutDownTime.Controls.Add(this.btn5Minutes);
            this.ShutDownTime.Controls.Add(this.btn1Day);
            this.ShutDownTime.Controls.Add(this.btn1Week);
            this.ShutDownTime.Controls.Add(this.btn1Month);
            this.ShutDownTime.Controls.Add(this.btn1Hour);
            this.ShutDownTime.Controls.Add(this.btn30Minutes);
            this.ShutDownTime.Controls.Add(this.dateTimePickerDate);
            this.ShutDownTime.Controls.Add(this.dateTimePickerTime);
            this.ShutDownTime.Location = new System.Drawing.Point(6, 6);
            this.ShutDownTime.Name = "ShutDownTime";
            this.ShutDownTime.Size = new System.Drawing.Size(212, 131);
            this.ShutDownTime.TabIndex = 2;
            this.ShutDownTime.TabStop = false;
            this.ShutDownTime.Text = "終了時刻";
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(98, 103);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(40, 23);
            this.btnLoad.TabIndex = 11;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // comboBoxShutDown
            // 
            this.comboBoxShutDown.FormattingEnabled = true;
            this.comboBoxShutDown.Location = new System.Drawing.Point(6, 102);
            this.comboBoxShutDown.Name = "comboBoxShutDown";
            this.comboBoxShutDown.Size = new System.Drawing.Size(34, 20);
            this.comboBoxShutDown.TabIndex = 10;
            // 
            // btnMinutesTo0
            // 
            this.btnMinutesTo0.Location = new System.Drawing.Point(144, 103);
            this.btnMinutesTo0.Name = "btnMinutesTo0";
            this.btnMinutesTo0.Size = new System.Drawing.Size(40, 23);
            this.btnMinutesTo0.TabIndex = 12;
            this.btnMinutesTo0.Text = "M->0";
            this.btnMinutesTo0.UseVisualStyleBackColor = true;
            this.btnMinutesTo0.Click += new System.EventHandler(this.btnMinutesTo0_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(144, 46);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(40, 23);
            this.btnReset.TabIndex = 5;
            this.btnReset.Text = "Now";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btn12Hours
            // 
            this.btn12Hours.Location = new System.Drawing.Point(6, 75);
            this.btn12Hours.Name = "btn12Hours";
            this.btn12Hours.Size = new System.Drawing.Size(40, 23);
            this.btn12Hours.TabIndex = 6;
            this.btn12Hours.Text = "+12h";
            this.btn12Hours.UseVisualStyleBackColor = true;
            this.btn12Hours.Click += new System.EventHandler(this.btn12Hours_Click);
            // 
            // btn5Minutes
            // 
            this.btn5Minutes.Location = new System.Drawing.Point(144, 75);
            this.btn5Minutes.Name = "btn5Minutes";
            this.btn5Minutes.Size = new System.Drawing.Size(40, 23);
            this.btn5Minutes.TabIndex = 9;
            this.btn5Minutes.Text = "+5m";
            this.btn5Minutes.UseVisualStyleBackColor = true;
            this.btn5Minutes.Click += new System.EventHandler(this.btn5Minutes_Click);
            // 
            // btn1Day
            // 
            this.btn1Day.Location = new System.Drawing.Point(98, 46);
            this.btn1Day.Name = "btn1Day";
            this.btn1Day.Size = new System.Drawing.Size(40, 23);
            this.btn1Day.TabIndex = 4;
            this.btn1Day.Text = "+1D";
            this.btn1Day.UseVisualStyleBackColor = true;
            this.btn1Day.Click += new System.EventHandler(this.btn1Day_Click);
            // 
            // btn1Week
            // 
            this.btn1Week.Location = new System.Drawing.Point(52, 46);
            this.btn1Week.Name = "btn1Week";
            this.btn1Week.Size = new System.Drawing.Size(40, 23);
            this.btn1Week.TabIndex = 3;
            this.btn1Week.Text = "+1W";
            this.btn1Week.UseVisualStyleBackColor = true;
            this.btn1Week.Click += new System.EventHandler(this.btn1Week_Click);
            // 
            // btn1Month
            // 
            this.btn1Month.Location = new System.Drawing.Point(6, 46);
            this.btn1Month.Name = "btn1Month";
            this.btn1Month.Size = new System.Drawing.Size(40, 23);
            this.btn1Month.TabIndex = 2;
            this.btn1Month.Text = "+1M";
            this.btn1Month.UseVisualStyleBackColor = true;
            this.btn1Month.Click += new System.EventHandler(this.btn1Month_Click);
            // 
            // btn1Hour
            // 
            this.btn1Hour.Location = new System.Drawing.Point(52, 75);
            this.btn1Hour.Name = "btn1Hour";
            this.btn1Hour.Size = new System.Drawing.Size(40, 23);
            this.btn1Hour.TabIndex = 7;
            this.btn1Hour.Text = "+1h";
            this.btn1Hour.UseVisualStyleBackColor = true;
            this.btn1Hour.Click += new System.EventHandler(this.btn1Hour_Click);
            // 
            // btn30Minutes
            // 
            this.btn30Minutes.Location = new System.Drawing.Point(98, 75);
            this.btn30Minutes.Name = "btn30Minutes";
            this.btn30Minutes.Size = new System.Drawing.Size(40, 23);
            this.btn30Minutes.TabIndex = 8;
            this.btn30Minutes.Text = "+30m";
            this.btn30Minutes.UseVisualStyleBackColor = true;
            this.btn30Minutes.Click += new System.EventHandler(this.btn30Minutes_Click);
            // 
            // ShutDownMethod
            // 
            this.ShutDownMethod.Controls.Add(this.radioButtonSleep);
            this.ShutDownMethod.Controls.Add(this.radioButtonStandBy);
            this.ShutDownMethod.Controls.Add(this.radioButtonHibernation);
            this.ShutDownMethod.Controls.Add(this.radioButtonLogOff);
            this.ShutDownMethod.Controls.Add(this.radioButtonReboot);
            this.ShutDownMethod.Controls.Add(this.radioButtonShutDown);
            this.ShutDownMethod.Location = new System.Drawing.Point(224, 6);
            this.ShutDownMethod.Name = "ShutDownMethod";
            this.ShutDownMethod.Size = new System.Drawing.Size(102, 155);
            this.ShutDownMethod.TabIndex = 4;
            this.ShutDownMethod.TabStop = false;
            this.ShutDownMethod.Text = "終了方法";
            // 
            // radioButtonSleep
            // 
            this.radioButtonSleep.AutoSize = true;
            this.radioButtonSleep.Location = new System.Drawing.Point(6, 128);
            this.radioButtonSleep.Name = "radioButtonSleep";
            this.radioButtonSleep.Size = new System.Drawing.Size(58, 16);
            this.radioButtonSleep.TabIndex = 5;
            this.radioButtonSleep.Text = "スリープ";
            this.radioButtonSleep.UseVisualStyleBackColor = true;
            this.radioButtonSleep.CheckedChanged += new System.EventHandler(this.radioButtonSleep_CheckedChanged);
            // 
            // radioButtonStandBy
            // 
            this.radioButtonStandBy.AutoSize = true;
            this.radioButtonStandBy.Location = new System.Drawing.Point(6, 106);
            this.radioButtonStandBy.Name = "radioButtonStandBy";
            this.radioButtonStandBy.Size = new System.Drawing.Size(68, 16);
            this.radioButtonStandBy.TabIndex = 4;
            this.radioButtonStandBy.Text = "スタンバイ";
            this.radioButtonStandBy.UseVisualStyleBackColor = true;
            this.radioButtonStandBy.CheckedChanged += new System.EventHandler(this.radioButtonStandBy_CheckedChanged);
            // 
            // radioButtonHibernation
            // 
            this.radioButtonHibernation.AutoSize = true;
            this.radioButtonHibernation.Location = new System.Drawing.Point(6, 84);
            this.radioButtonHibernation.Name = "radioButtonHibernation";
            this.radioButtonHibernation.Size = new System.Drawing.Size(71, 16);
            this.radioButtonHibernation.TabIndex = 3;
            this.radioButtonHibernation.Text = "休止状態";
            this.radioButtonHibernation.UseVisualStyleBackColor = true;
            this.radioButtonHibernation.CheckedChanged += new System.EventHandler(this.radioButtonHibernation_CheckedChanged);
            // 
            // radioButtonLogOff
            // 
            this.radioButtonLogOff.AutoSize = true;
            this.radioButtonLogOff.Enabled = false;
            this.radioButtonLogOff.ForeColor = System.Drawing.Color.DarkGray;
            this.radioButtonLogOff.Location = new System.Drawing.Point(6, 62);
            this.radioButtonLogOff.Name = "radioButtonLogOff";
            this.radioButtonLogOff.Size = new System.Drawing.Size(58, 16);
            this.radioButtonLogOff.TabIndex = 2;
            this.radioButtonLogOff.Text = "ログオフ";
            this.radioButtonLogOff.UseVisualStyleBackColor = true;
            this.radioButtonLogOff.CheckedChanged += new System.EventHandler(this.radioButtonLogOff_CheckedChanged);
            // 
            // radioButtonReboot
            // 
            this.radioButtonReboot.AutoSize = true;
            this.radioButtonReboot.Location = new System.Drawing.Point(6, 40);
            this.radioButtonReboot.Name = "radioButtonReboot";
            this.radioButtonReboot.Size = new System.Drawing.Size(59, 16);
            this.radioButtonReboot.TabIndex = 1;
            this.radioButtonReboot.Text = "再起動";
            this.radioButtonReboot.UseVisualStyleBackColor = true;
            this.radioButtonReboot.CheckedChanged += new System.EventHandler(this.radioButtonReboot_CheckedChanged);
            // 
            // radioButtonShutDown
            // 
            this.radioButtonShutDown.AutoSize = true;
            this.radioButtonShutDown.Checked = true;
            this.radioButtonShutDown.Location = new System.Drawing.Point(6, 18);
            this.radioButtonShutDown.Name = "radioButtonShutDown";
            this.radioButtonShutDown.Size = new System.Drawing.Size(83, 16);
            this.radioButtonShutDown.TabIndex = 0;
            this.radioButtonShutDown.TabStop = true;
            this.radioButtonShutDown.Text = "シャットダウン";
            this.radioButtonShutDown.UseVisualStyleBackColor = true;
            this.radioButtonShutDown.CheckedChanged += new System.EventHandler(this.radioButtonShutDown_CheckedChanged);
            // 
            // tabPageService
            // 
            this.tabPageService.Controls.Add(this.buttonContinue);
            this.tabPageService.Controls.Add(this.buttonPause);
            this.tabPageService.Controls.Add(this.buttonRestart);
            this.tabPageService.Controls.Add(this.buttonEnd);
            this.tabPageService.Controls.Add(this.buttonStart);
            this.tabPageService.Controls.Add(this.pictureBox1);
            this.tabPageService.Location = new System.Drawing.Point(4, 22);
            this.tabPageService.Name = "tabPageService";
            this.tabPageService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageService.Size = new System.Drawing.Size(332, 308);
            this.tabPageService.TabIndex = 2;
            this.tabPageService.Text = "サービス管理";
            this.tabPageService.UseVisualStyleBackColor = true;
            // 
            // buttonContinue
            // 
            this.buttonContinue.Location = new System.Drawing.Point(16, 113);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(82, 26);
            this.buttonContinue.TabIndex = 3;
            this.buttonContinue.Text = "再開";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Location = new System.Drawing.Point(16, 81);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(82, 26);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Text = "一時停止";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(16, 145);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(82, 26);
            this.buttonRestart.TabIndex = 4;
            this.buttonRestart.Text = "再起動";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.Location = new System.Drawing.Point(16, 49);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(82, 26);
            this.buttonEnd.TabIndex = 1;
            this.buttonEnd.Text = "停止";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(16, 17);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(82, 26);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "開始";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ShutDownEx.Properties.Resources.traffic_light_green;
            this.pictureBox1.Location = new System.Drawing.Point(123, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(87, 100);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // tabPageNTP
            // 
            this.tabPageNTP.Controls.Add(this.labelNTP);
            this.tabPageNTP.Controls.Add(this.buttonNTP);
            this.tabPageNTP.Controls.Add(this.comboBoxNTPServer);
            this.tabPageNTP.Location = new System.Drawing.Point(4, 22);
            this.tabPageNTP.Name = "tabPageNTP";
            this.tabPageNTP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNTP.Size = new System.Drawing.Size(332, 308);
            this.tabPageNTP.TabIndex = 3;
            this.tabPageNTP.Text = "NTP";
            this.tabPageNTP.UseVisualStyleBackColor = true;
            // 
            // labelNTP
            // 
            this.labelNTP.AutoSize = true;
            this.labelNTP.Location = new System.Drawing.Point(19, 58);
            this.labelNTP.Name = "labelNTP";
            this.labelNTP.Size = new System.Drawing.Size(35, 12);
            this.labelNTP.TabIndex = 2;
            this.labelNTP.Text = "label1";
            // 
            // buttonNTP
            // 
            this.buttonNTP.Location = new System.Drawing.Point(237, 16);
            this.buttonNTP.Name = "buttonNTP";
            this.buttonNTP.Size = new System.Drawing.Size(82, 26);
            this.buttonNTP.TabIndex = 1;
            this.buttonNTP.Text = "実行";
            this.buttonNTP.UseVisualStyleBackColor = true;
            this.buttonNTP.Click += new System.EventHandler(this.buttonNTP_Click);
            // 
            // comboBoxNTPServer
            // 
            this.comboBoxNTPServer.FormattingEnabled = true;
            this.comboBoxNTPServer.Items.AddRange(new object[] { "ntp.jst.mfeed.ad.jp", "ntp.nict.jp", "ntp.ring.gr.jp" });
            this.comboBoxNTPServer.Location = new System.Drawing.Point(14, 20);
            this.comboBoxNTPServer.Name = "comboBoxNTPServer";
            this.comboBoxNTPServer.Size = new System.Drawing.Size(217, 20);
            this.comboBoxNTPServer.TabIndex = 0;
            // 
            // RememberWakeUpTime
            // 
            this.RememberWakeUpTime.AutoSize = true;
            this.RememberWakeUpTime.Checked = true;
            this.RememberWakeUpTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RememberWakeUpTime.Location = new System.Drawing.Point(139, 356);
            this.RememberWakeUpTime.Name = "RememberWakeUpTime";
            this.RememberWakeUpTime.Size = new System.Drawing.Size(105, 16);
            this.RememberWakeUpTime.TabIndex = 2;
            this.RememberWakeUpTime.Text = "復帰時刻を記録";
            this.RememberWakeUpTime.UseVisualStyleBackColor = true;
            // 
            // RememberShutdownTime
            // 
            this.RememberShutdownTime.AutoSize = true;
            this.RememberShutdownTime.Checked = true;
            this.RememberShutdownTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RememberShutdownTime.Location = new System.Drawing.Point(28, 355);
            this.RememberShutdownTime.Name = "RememberShutdownTime";
            this.RememberShutdownTime.Size = new System.Drawing.Size(105, 16);
            this.RememberShutdownTime.TabIndex = 1;
            this.RememberShutdownTime.Text = "終了時刻を記録";
            this.RememberShutdownTime.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(266, 363);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(82, 26);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // toolStripMenuItemSet
            // 
            this.toolStripMenuItemSet.Name = "toolStripMenuItemSet";
            this.toolStripMenuItemSet.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(32, 19);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 398);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.RememberWakeUpTime);
            this.Controls.Add(this.RememberShutdownTime);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShutDownEx設定画面";
            this.tabControl1.ResumeLayout(false);
            this.tabPageNow.ResumeLayout(false);
            this.tabPageEditTime.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.WakeUpTime.ResumeLayout(false);
            this.WakeUpTime.PerformLayout();
            this.ShutDownTime.ResumeLayout(false);
            this.ShutDownMethod.ResumeLayout(false);
            this.ShutDownMethod.PerformLayout();
            this.tabPageService.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageNTP.ResumeLayout(false);
            this.tabPageNTP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button btnNormalShutDown;
        private System.Windows.Forms.Button btnForceShutDown;
        private System.Windows.Forms.Button btnRebbot;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageNow;
        private System.Windows.Forms.TabPage tabPageEditTime;
        private System.Windows.Forms.GroupBox ShutDownMethod;
        private System.Windows.Forms.RadioButton radioButtonSleep;
        private System.Windows.Forms.RadioButton radioButtonStandBy;
        private System.Windows.Forms.RadioButton radioButtonHibernation;
        private System.Windows.Forms.RadioButton radioButtonLogOff;
        private System.Windows.Forms.RadioButton radioButtonReboot;
        private System.Windows.Forms.RadioButton radioButtonShutDown;
        private System.Windows.Forms.GroupBox ShutDownTime;
        private System.Windows.Forms.Button btn1Hour;
        private System.Windows.Forms.Button btn30Minutes;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btn12Hours;
        private System.Windows.Forms.Button btn5Minutes;
        private System.Windows.Forms.Button btn1Day;
        private System.Windows.Forms.Button btn1Week;
        private System.Windows.Forms.Button btn1Month;
        private System.Windows.Forms.CheckBox RememberShutdownTime;
        private System.Windows.Forms.GroupBox WakeUpTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime2;
        private System.Windows.Forms.CheckBox checkBoxWakeUp;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.CheckBox RememberWakeUpTime;
        private System.Windows.Forms.Button btnReset2;
        private System.Windows.Forms.Button btn12Hours2;
        private System.Windows.Forms.Button btn5Minutes2;
        private System.Windows.Forms.Button btn1Day2;
        private System.Windows.Forms.Button btn1Week2;
        private System.Windows.Forms.Button btn1Month2;
        private System.Windows.Forms.Button btn1Hour2;
        private System.Windows.Forms.Button btn30Minutes2;
        private System.Windows.Forms.TabPage tabPageService;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Button buttonStart;
        private ShutDownExCore.CoreComponent coreComponent1;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button btnLogOff;
        private System.Windows.Forms.Button btnLock;
        private System.Windows.Forms.Button btnHibernation;
        private System.Windows.Forms.Button btnStandBy;
        private System.Windows.Forms.Button btnSleep;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnMinutesTo0;
        private System.Windows.Forms.Button btnMinutesTo02;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxRepeat;
        private System.Windows.Forms.RadioButton radioButtonEveryMonth;
        private System.Windows.Forms.RadioButton radioButtonEveryWeek;
        private System.Windows.Forms.RadioButton radioButtonEveryDay;
        private System.Windows.Forms.ComboBox comboBoxShutDown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSet;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnLoad2;
        private System.Windows.Forms.ComboBox comboBoxWakeUp;
        private System.Windows.Forms.TabPage tabPageNTP;
        private System.Windows.Forms.Button buttonNTP;
        private System.Windows.Forms.ComboBox comboBoxNTPServer;
        private System.Windows.Forms.Label labelNTP;
    }
}
