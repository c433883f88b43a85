namespace Hypervault_Control
{
    partial class Hypervault_Control
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hypervault_Control));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Channel1_Enable = new System.Windows.Forms.CheckBox();
            this.Channel2_Enable = new System.Windows.Forms.CheckBox();
            this.Channel1_Filename = new System.Windows.Forms.TextBox();
            this.Channel1_CF = new System.Windows.Forms.TextBox();
            this.Channel1_CF_Multiplier = new System.Windows.Forms.ComboBox();
            this.Channel1_BW = new System.Windows.Forms.ComboBox();
            this.Channel1_RefLevel = new System.Windows.Forms.TextBox();
            this.Channel2_Filename = new System.Windows.Forms.TextBox();
            this.Channel2_CF = new System.Windows.Forms.TextBox();
            this.Channel2_CF_Multiplier = new System.Windows.Forms.ComboBox();
            this.Channel2_BW = new System.Windows.Forms.ComboBox();
            this.Channel2_RefLevel = new System.Windows.Forms.TextBox();
            this.StartStop_Button = new System.Windows.Forms.Button();
            this.Update_Button = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.FSWX_IP = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.FSWX_Port = new System.Windows.Forms.TextBox();
            this.HYPERVAULT_Port = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.HYPERVAULT_IP = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.Connect_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Channel 1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(396, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Channel 2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "File Name.............:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(397, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "File Name.............:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Bandwidth............:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(397, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Bandwidth............:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 83);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Center Frequency :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(397, 83);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Center Frequency :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 137);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Ref Level..............:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(397, 137);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(98, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Ref Level..............:";
            // 
            // Channel1_Enable
            // 
            this.Channel1_Enable.AutoSize = true;
            this.Channel1_Enable.Checked = true;
            this.Channel1_Enable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Channel1_Enable.Location = new System.Drawing.Point(110, 18);
            this.Channel1_Enable.Name = "Channel1_Enable";
            this.Channel1_Enable.Size = new System.Drawing.Size(59, 17);
            this.Channel1_Enable.TabIndex = 10;
            this.Channel1_Enable.Text = "Enable";
            this.Channel1_Enable.UseVisualStyleBackColor = true;
            // 
            // Channel2_Enable
            // 
            this.Channel2_Enable.AutoSize = true;
            this.Channel2_Enable.Checked = true;
            this.Channel2_Enable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Channel2_Enable.Location = new System.Drawing.Point(505, 18);
            this.Channel2_Enable.Name = "Channel2_Enable";
            this.Channel2_Enable.Size = new System.Drawing.Size(59, 17);
            this.Channel2_Enable.TabIndex = 11;
            this.Channel2_Enable.Text = "Enable";
            this.Channel2_Enable.UseVisualStyleBackColor = true;
            // 
            // Channel1_Filename
            // 
            this.Channel1_Filename.Location = new System.Drawing.Point(118, 47);
            this.Channel1_Filename.Name = "Channel1_Filename";
            this.Channel1_Filename.Size = new System.Drawing.Size(272, 20);
            this.Channel1_Filename.TabIndex = 12;
            // 
            // Channel1_CF
            // 
            this.Channel1_CF.Location = new System.Drawing.Point(118, 76);
            this.Channel1_CF.Name = "Channel1_CF";
            this.Channel1_CF.Size = new System.Drawing.Size(99, 20);
            this.Channel1_CF.TabIndex = 13;
            this.Channel1_CF.Text = "8.0";
            // 
            // Channel1_CF_Multiplier
            // 
            this.Channel1_CF_Multiplier.FormattingEnabled = true;
            this.Channel1_CF_Multiplier.Items.AddRange(new object[] {
            "GHz",
            "MHz"});
            this.Channel1_CF_Multiplier.Location = new System.Drawing.Point(223, 76);
            this.Channel1_CF_Multiplier.Name = "Channel1_CF_Multiplier";
            this.Channel1_CF_Multiplier.Size = new System.Drawing.Size(48, 21);
            this.Channel1_CF_Multiplier.TabIndex = 14;
            this.Channel1_CF_Multiplier.Text = "GHz";
            // 
            // Channel1_BW
            // 
            this.Channel1_BW.FormattingEnabled = true;
            this.Channel1_BW.Items.AddRange(new object[] {
            "<=2GHz",
            "4GHz"});
            this.Channel1_BW.Location = new System.Drawing.Point(118, 106);
            this.Channel1_BW.Name = "Channel1_BW";
            this.Channel1_BW.Size = new System.Drawing.Size(66, 21);
            this.Channel1_BW.TabIndex = 15;
            this.Channel1_BW.Text = "4GHz";
            // 
            // Channel1_RefLevel
            // 
            this.Channel1_RefLevel.Location = new System.Drawing.Point(118, 130);
            this.Channel1_RefLevel.Name = "Channel1_RefLevel";
            this.Channel1_RefLevel.Size = new System.Drawing.Size(66, 20);
            this.Channel1_RefLevel.TabIndex = 16;
            this.Channel1_RefLevel.Text = "10";
            // 
            // Channel2_Filename
            // 
            this.Channel2_Filename.Location = new System.Drawing.Point(498, 51);
            this.Channel2_Filename.Name = "Channel2_Filename";
            this.Channel2_Filename.Size = new System.Drawing.Size(272, 20);
            this.Channel2_Filename.TabIndex = 17;
            // 
            // Channel2_CF
            // 
            this.Channel2_CF.Location = new System.Drawing.Point(498, 77);
            this.Channel2_CF.Name = "Channel2_CF";
            this.Channel2_CF.Size = new System.Drawing.Size(99, 20);
            this.Channel2_CF.TabIndex = 18;
            this.Channel2_CF.Text = "8.0";
            // 
            // Channel2_CF_Multiplier
            // 
            this.Channel2_CF_Multiplier.FormattingEnabled = true;
            this.Channel2_CF_Multiplier.Items.AddRange(new object[] {
            "GHz",
            "MHz"});
            this.Channel2_CF_Multiplier.Location = new System.Drawing.Point(603, 76);
            this.Channel2_CF_Multiplier.Name = "Channel2_CF_Multiplier";
            this.Channel2_CF_Multiplier.Size = new System.Drawing.Size(46, 21);
            this.Channel2_CF_Multiplier.TabIndex = 19;
            this.Channel2_CF_Multiplier.Text = "GHz";
            // 
            // Channel2_BW
            // 
            this.Channel2_BW.FormattingEnabled = true;
            this.Channel2_BW.Items.AddRange(new object[] {
            "<=2GHz",
            "4GHz"});
            this.Channel2_BW.Location = new System.Drawing.Point(498, 106);
            this.Channel2_BW.Name = "Channel2_BW";
            this.Channel2_BW.Size = new System.Drawing.Size(66, 21);
            this.Channel2_BW.TabIndex = 20;
            this.Channel2_BW.Text = "4GHz";
            // 
            // Channel2_RefLevel
            // 
            this.Channel2_RefLevel.Location = new System.Drawing.Point(498, 129);
            this.Channel2_RefLevel.Name = "Channel2_RefLevel";
            this.Channel2_RefLevel.Size = new System.Drawing.Size(66, 20);
            this.Channel2_RefLevel.TabIndex = 21;
            this.Channel2_RefLevel.Text = "10";
            // 
            // StartStop_Button
            // 
            this.StartStop_Button.Location = new System.Drawing.Point(695, 126);
            this.StartStop_Button.Name = "StartStop_Button";
            this.StartStop_Button.Size = new System.Drawing.Size(75, 23);
            this.StartStop_Button.TabIndex = 22;
            this.StartStop_Button.Text = "Arm";
            this.StartStop_Button.UseVisualStyleBackColor = true;
            this.StartStop_Button.Click += new System.EventHandler(this.StartStop_Button_Click);
            // 
            // Update_Button
            // 
            this.Update_Button.Location = new System.Drawing.Point(603, 126);
            this.Update_Button.Name = "Update_Button";
            this.Update_Button.Size = new System.Drawing.Size(86, 23);
            this.Update_Button.TabIndex = 23;
            this.Update_Button.Text = "Update FSWX";
            this.Update_Button.UseVisualStyleBackColor = true;
            this.Update_Button.Click += new System.EventHandler(this.Update_Button_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 180);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(99, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "FSWX IP...............:";
            // 
            // FSWX_IP
            // 
            this.FSWX_IP.Location = new System.Drawing.Point(117, 177);
            this.FSWX_IP.Name = "FSWX_IP";
            this.FSWX_IP.Size = new System.Drawing.Size(91, 20);
            this.FSWX_IP.TabIndex = 25;
            this.FSWX_IP.TextChanged += new System.EventHandler(this.FSWX_IP_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(214, 180);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Port.....:";
            // 
            // FSWX_Port
            // 
            this.FSWX_Port.Location = new System.Drawing.Point(258, 177);
            this.FSWX_Port.Name = "FSWX_Port";
            this.FSWX_Port.Size = new System.Drawing.Size(40, 20);
            this.FSWX_Port.TabIndex = 27;
            this.FSWX_Port.TextChanged += new System.EventHandler(this.FSWX_Port_TextChanged);
            // 
            // HYPERVAULT_Port
            // 
            this.HYPERVAULT_Port.Location = new System.Drawing.Point(638, 177);
            this.HYPERVAULT_Port.Name = "HYPERVAULT_Port";
            this.HYPERVAULT_Port.Size = new System.Drawing.Size(40, 20);
            this.HYPERVAULT_Port.TabIndex = 31;
            this.HYPERVAULT_Port.TextChanged += new System.EventHandler(this.HYPERVAULT_Port_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(594, 180);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(44, 13);
            this.label13.TabIndex = 30;
            this.label13.Text = "Port.....:";
            // 
            // HYPERVAULT_IP
            // 
            this.HYPERVAULT_IP.Location = new System.Drawing.Point(497, 177);
            this.HYPERVAULT_IP.Name = "HYPERVAULT_IP";
            this.HYPERVAULT_IP.Size = new System.Drawing.Size(91, 20);
            this.HYPERVAULT_IP.TabIndex = 29;
            this.HYPERVAULT_IP.TextChanged += new System.EventHandler(this.HYPERVAULT_IP_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(397, 180);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 13);
            this.label14.TabIndex = 28;
            this.label14.Text = "Hypervault IP........:";
            // 
            // Connect_Button
            // 
            this.Connect_Button.Location = new System.Drawing.Point(695, 174);
            this.Connect_Button.Name = "Connect_Button";
            this.Connect_Button.Size = new System.Drawing.Size(75, 23);
            this.Connect_Button.TabIndex = 32;
            this.Connect_Button.Text = "Connect";
            this.Connect_Button.UseVisualStyleBackColor = true;
            this.Connect_Button.Click += new System.EventHandler(this.Connect_Button_Click);
            // 
            // Hypervault_Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 209);
            this.Controls.Add(this.Connect_Button);
            this.Controls.Add(this.HYPERVAULT_Port);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.HYPERVAULT_IP);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.FSWX_Port);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.FSWX_IP);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Update_Button);
            this.Controls.Add(this.Channel1_BW);
            this.Controls.Add(this.StartStop_Button);
            this.Controls.Add(this.Channel2_RefLevel);
            this.Controls.Add(this.Channel2_BW);
            this.Controls.Add(this.Channel2_CF_Multiplier);
            this.Controls.Add(this.Channel2_CF);
            this.Controls.Add(this.Channel2_Filename);
            this.Controls.Add(this.Channel1_RefLevel);
            this.Controls.Add(this.Channel1_CF_Multiplier);
            this.Controls.Add(this.Channel1_CF);
            this.Controls.Add(this.Channel1_Filename);
            this.Controls.Add(this.Channel2_Enable);
            this.Controls.Add(this.Channel1_Enable);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Hypervault_Control";
            this.Text = "Hypervault Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hypervault_Control_FormClosing);
            this.Shown += new System.EventHandler(this.Hypervault_Control_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox Channel1_Enable;
        private System.Windows.Forms.CheckBox Channel2_Enable;
        private System.Windows.Forms.TextBox Channel1_Filename;
        private System.Windows.Forms.TextBox Channel1_CF;
        private System.Windows.Forms.ComboBox Channel1_CF_Multiplier;
        private System.Windows.Forms.ComboBox Channel1_BW;
        private System.Windows.Forms.TextBox Channel1_RefLevel;
        private System.Windows.Forms.TextBox Channel2_Filename;
        private System.Windows.Forms.TextBox Channel2_CF;
        private System.Windows.Forms.ComboBox Channel2_CF_Multiplier;
        private System.Windows.Forms.ComboBox Channel2_BW;
        private System.Windows.Forms.TextBox Channel2_RefLevel;
        private System.Windows.Forms.Button StartStop_Button;
        private System.Windows.Forms.Button Update_Button;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox FSWX_IP;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox FSWX_Port;
        private System.Windows.Forms.TextBox HYPERVAULT_Port;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox HYPERVAULT_IP;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button Connect_Button;
    }
}
