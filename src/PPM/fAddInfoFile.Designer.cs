namespace PPM
{
    partial class fAddInfoFile
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fAddInfoFile));
            this.gbInfoFile = new System.Windows.Forms.GroupBox();
            this.tbOther = new System.Windows.Forms.TextBox();
            this.lOther = new System.Windows.Forms.Label();
            this.tbURL = new System.Windows.Forms.TextBox();
            this.lURL = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.lPass = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.lLogin = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lName = new System.Windows.Forms.Label();
            this.bAdd = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.nupPassLenght = new System.Windows.Forms.NumericUpDown();
            this.lLenghtPass = new System.Windows.Forms.Label();
            this.bGenPass = new System.Windows.Forms.Button();
            this.eProv = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbInfoFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPassLenght)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eProv)).BeginInit();
            this.SuspendLayout();
            // 
            // gbInfoFile
            // 
            this.gbInfoFile.Controls.Add(this.tbOther);
            this.gbInfoFile.Controls.Add(this.lOther);
            this.gbInfoFile.Controls.Add(this.tbURL);
            this.gbInfoFile.Controls.Add(this.lURL);
            this.gbInfoFile.Controls.Add(this.tbPass);
            this.gbInfoFile.Controls.Add(this.lPass);
            this.gbInfoFile.Controls.Add(this.tbLogin);
            this.gbInfoFile.Controls.Add(this.lLogin);
            this.gbInfoFile.Controls.Add(this.tbName);
            this.gbInfoFile.Controls.Add(this.lName);
            this.gbInfoFile.Location = new System.Drawing.Point(12, 12);
            this.gbInfoFile.Name = "gbInfoFile";
            this.gbInfoFile.Size = new System.Drawing.Size(475, 140);
            this.gbInfoFile.TabIndex = 2;
            this.gbInfoFile.TabStop = false;
            this.gbInfoFile.Text = "InfoFile";
            // 
            // tbOther
            // 
            this.tbOther.Location = new System.Drawing.Point(131, 71);
            this.tbOther.Multiline = true;
            this.tbOther.Name = "tbOther";
            this.tbOther.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbOther.Size = new System.Drawing.Size(338, 60);
            this.tbOther.TabIndex = 13;
            // 
            // lOther
            // 
            this.lOther.AutoSize = true;
            this.lOther.Location = new System.Drawing.Point(128, 55);
            this.lOther.Name = "lOther";
            this.lOther.Size = new System.Drawing.Size(33, 13);
            this.lOther.TabIndex = 12;
            this.lOther.Text = "Other";
            // 
            // tbURL
            // 
            this.tbURL.Location = new System.Drawing.Point(131, 32);
            this.tbURL.Name = "tbURL";
            this.tbURL.Size = new System.Drawing.Size(338, 20);
            this.tbURL.TabIndex = 11;
            // 
            // lURL
            // 
            this.lURL.AutoSize = true;
            this.lURL.Location = new System.Drawing.Point(128, 16);
            this.lURL.Name = "lURL";
            this.lURL.Size = new System.Drawing.Size(29, 13);
            this.lURL.TabIndex = 10;
            this.lURL.Text = "URL";
            // 
            // tbPass
            // 
            this.tbPass.Location = new System.Drawing.Point(9, 111);
            this.tbPass.Name = "tbPass";
            this.tbPass.Size = new System.Drawing.Size(100, 20);
            this.tbPass.TabIndex = 9;
            // 
            // lPass
            // 
            this.lPass.AutoSize = true;
            this.lPass.Location = new System.Drawing.Point(6, 94);
            this.lPass.Name = "lPass";
            this.lPass.Size = new System.Drawing.Size(53, 13);
            this.lPass.TabIndex = 8;
            this.lPass.Text = "Password";
            // 
            // tbLogin
            // 
            this.tbLogin.Location = new System.Drawing.Point(9, 71);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(100, 20);
            this.tbLogin.TabIndex = 7;
            // 
            // lLogin
            // 
            this.lLogin.AutoSize = true;
            this.lLogin.Location = new System.Drawing.Point(6, 55);
            this.lLogin.Name = "lLogin";
            this.lLogin.Size = new System.Drawing.Size(33, 13);
            this.lLogin.TabIndex = 6;
            this.lLogin.Text = "Login";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(9, 32);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(100, 20);
            this.tbName.TabIndex = 5;
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new System.Drawing.Point(6, 16);
            this.lName.Name = "lName";
            this.lName.Size = new System.Drawing.Size(35, 13);
            this.lName.TabIndex = 4;
            this.lName.Text = "Name";
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(331, 169);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(75, 23);
            this.bAdd.TabIndex = 3;
            this.bAdd.Text = "Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(412, 169);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // nupPassLenght
            // 
            this.nupPassLenght.Location = new System.Drawing.Point(12, 172);
            this.nupPassLenght.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nupPassLenght.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupPassLenght.Name = "nupPassLenght";
            this.nupPassLenght.Size = new System.Drawing.Size(125, 20);
            this.nupPassLenght.TabIndex = 5;
            this.nupPassLenght.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // lLenghtPass
            // 
            this.lLenghtPass.AutoSize = true;
            this.lLenghtPass.Location = new System.Drawing.Point(12, 155);
            this.lLenghtPass.Name = "lLenghtPass";
            this.lLenghtPass.Size = new System.Drawing.Size(85, 13);
            this.lLenghtPass.TabIndex = 6;
            this.lLenghtPass.Text = "Password lenght";
            // 
            // bGenPass
            // 
            this.bGenPass.Location = new System.Drawing.Point(143, 169);
            this.bGenPass.Name = "bGenPass";
            this.bGenPass.Size = new System.Drawing.Size(108, 23);
            this.bGenPass.TabIndex = 7;
            this.bGenPass.Text = "Generate password";
            this.bGenPass.UseVisualStyleBackColor = true;
            this.bGenPass.Click += new System.EventHandler(this.bGenPass_Click);
            // 
            // eProv
            // 
            this.eProv.ContainerControl = this;
            this.eProv.Icon = ((System.Drawing.Icon)(resources.GetObject("eProv.Icon")));
            // 
            // fAddInfoFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 204);
            this.Controls.Add(this.bGenPass);
            this.Controls.Add(this.lLenghtPass);
            this.Controls.Add(this.nupPassLenght);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.gbInfoFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fAddInfoFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add InfoFile";
            this.gbInfoFile.ResumeLayout(false);
            this.gbInfoFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupPassLenght)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eProv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbInfoFile;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.Label lPass;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label lLogin;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.TextBox tbOther;
        private System.Windows.Forms.Label lOther;
        private System.Windows.Forms.TextBox tbURL;
        private System.Windows.Forms.Label lURL;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.NumericUpDown nupPassLenght;
        private System.Windows.Forms.Label lLenghtPass;
        private System.Windows.Forms.Button bGenPass;
        private System.Windows.Forms.ErrorProvider eProv;
    }
}
