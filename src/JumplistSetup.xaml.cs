/*
 * Setup window that collects jumplist categories and items, writes them to the Windows taskbar
 * jumplist, and turns the StartOnClick launch file on or off. Categories are gathered first;
 * clicking Done binds them to the category boxes of the simple and advanced tabs and enables both
 * tabs. Each Add on either tab appends one entry to every parallel item list, so index i in all of
 * them describes the same item. Either Create button then builds a fresh JumpList from every
 * stored item of both tabs and applies it. The StartOnClick buttons create or delete the text file
 * that App reads at startup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using Microsoft.Win32;


namespace Seven_Jump
{
    public partial class JumplistSetup : Window
    {
        /// <summary>
        /// Category names in the order they were added; bound to both tabs' category boxes by
        /// btnDoneCat_Click. Duplicate names are not rejected.
        /// </summary>
        private List<string> listJumpCat = new List<string>();
        /// <summary>
        /// Six parallel lists, one entry per added item in add order: path, name, category, icon,
        /// argument and folder flag. Both Create buttons index them together, so each Add must
        /// append to every one of them.
        /// </summary>
        private List<string> listItemPath = new List<string>();
        private List<string> listItemName = new List<string>();
        private List<string> listItemToCat = new List<string>();
        /// <summary>
        /// Both Add buttons also append an icon and an argument; the simple tab gives the icon that
        /// btnJumpCreate_Click uses and an empty argument, so these two lists hold one entry per item.
        /// </summary>
        private List<string> listItemIcon = new List<string>();
        private List<string> listItemArg = new List<string>();
        private List<bool> listItemIsFolder = new List<bool>();

        public JumplistSetup()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Each message starts on a new line, so passing an empty string leaves a blank separator
        /// line.
        /// </summary>
        private void SetStatusLog(string s)
        {
            tbxLog.AppendText(Environment.NewLine + s);
            tbxLog.ScrollToEnd();
        }



        /// <summary>
        /// The label reflects whether StartOnClick.txt exists beside the executable, the same file
        /// App.Application_Startup looks for.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\StartOnClick.txt";

            if (File.Exists(fp))
                {lblStartOnClickStatus.Content = "Status: Enabled";}
            else
                {lblStartOnClickStatus.Content = "Status: Disabled";}
        }




        /// <summary>
        /// An empty text box does nothing. Each new category is selected at once, and the first one
        /// enables the Done button.
        /// </summary>
        private void btnAddCat_Click(object sender, RoutedEventArgs e)
        {
            if (tbxAddCat.Text != "")
            {
                //my categories
                comboMyCat.Items.Add(tbxAddCat.Text);
                comboMyCat.SelectedIndex = comboMyCat.Items.Count -1;

                //list category names
                listJumpCat.Add(tbxAddCat.Text);

                SetStatusLog("Category was created: " + tbxAddCat.Text);
                tbxAddCat.Text = "";

                //done button
                if (btnDoneCat.IsEnabled == false) { btnDoneCat.IsEnabled = true; }
            }
        }

        /// <summary>
        /// Selecting Count - 1 picks the newest category; with three categories that is index 2.
        /// </summary>
        private void btnDoneCat_Click(object sender, RoutedEventArgs e)
        {
            tabAdvJumpList.IsEnabled = true;
            tabJumpList.IsEnabled = true;

            // Both boxes share the same list instance as their source.
            comboJumpCat.ItemsSource = listJumpCat;
            comboAdvCat.ItemsSource = listJumpCat;

            comboJumpCat.SelectedIndex = comboJumpCat.Items.Count -1;
            comboAdvCat.SelectedIndex = comboAdvCat.Items.Count -1;

            SetStatusLog("");
            SetStatusLog("Go to the Jumplist tab or Advanced Jumplist tab to continue");
        }



        /// <summary>
        /// With the folder box unchecked a file is picked, otherwise a folder. A name the user
        /// already typed is kept; only an empty name box is filled from the pick.
        /// </summary>
        private void btnJumpBrowseItem_Click(object sender, RoutedEventArgs e)
        {
            if (checkBoxJumpFolder.IsChecked == false)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ".exe";
                dialog.Filter = "Application (.exe)|*.exe|All files (*.*)|*.*";

                // Show open file dialog box
                Nullable<bool> result = dialog.ShowDialog();

                // Process open file dialog box results 
                if (result == true)
                {
                    tbxJumpItemPath.Text = dialog.FileName;

                    if (tbxJumpItemName.Text == "")
                        {tbxJumpItemName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);}
                }
            }
            else
            {
                // The result of ShowDialog is not read; an empty SelectedPath on this new dialog
                // means nothing was chosen.
                var dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.ShowDialog();

                if (dialog.SelectedPath != "")
                {
                    tbxJumpItemPath.Text = dialog.SelectedPath;

                    if (tbxJumpItemName.Text == "")
                        {tbxJumpItemName.Text = Path.GetFileNameWithoutExtension(dialog.SelectedPath);}
                }
            }
        }

        /// <summary>
        /// Requires a selected category; the box is filled once Done has been clicked.
        /// </summary>
        private void btnJumpAddItem_Click(object sender, RoutedEventArgs e)
        {
            string jCat = comboJumpCat.SelectedValue.ToString();

            // Name, path and category must all be present; otherwise nothing is added.
            if (tbxJumpItemName.Text != "" && tbxJumpItemPath.Text != "" && jCat != "")
            {

                listItemName.Add(tbxJumpItemName.Text);
                listItemPath.Add(tbxJumpItemPath.Text);
                listItemToCat.Add(jCat);
                listItemIsFolder.Add(checkBoxJumpFolder.IsChecked == true);
                // The program's own file, or explorer's for a folder, gives the icon.
                listItemIcon.Add(checkBoxJumpFolder.IsChecked == true ? Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\explorer.exe" : tbxJumpItemPath.Text);
                listItemArg.Add("");


                SetStatusLog("Jumplist item has been added:");
                SetStatusLog("Name: " + tbxJumpItemName.Text);
                SetStatusLog("File: " + Path.GetFileName(tbxJumpItemPath.Text));
                SetStatusLog("Category: " + jCat);
                SetStatusLog("");


                // Only path and name are cleared, so the chosen category stays selected for the
                // next item.
                tbxJumpItemPath.Text = "";
                tbxJumpItemName.Text = "";
                
            }
            else
                {MessageBox.Show("Information are missing!");}

        }


        /// <summary>
        /// Builds a new jumplist from all stored items, including those added on the advanced tab,
        /// and attaches it to the running application; Apply then hands it to the taskbar,
        /// replacing the list that was there.
        /// </summary>
        private void btnJumpCreate_Click(object sender, RoutedEventArgs e)
        {
            var jList = new JumpList();
            JumpList.SetJumpList(Application.Current, jList);


            // Counts alongside ForEach so the same index reads the name, category, folder flag,
            // icon and argument that belong to itemP.
            int itemIndex = 0;

            //create loop
            listItemPath.ForEach(delegate(String itemP) 
            {
                var jTask = new JumpTask();
                // The item name serves as both the visible title and the tooltip text.
                jTask.Title = jTask.Description = listItemName[itemIndex];
                jTask.CustomCategory = listItemToCat[itemIndex];

                if (listItemIsFolder[itemIndex] == false) //application
                {
                    jTask.ApplicationPath = itemP;
                    jTask.Arguments = listItemArg[itemIndex];
                    // The icon recorded when the item was added; the simple tab records the
                    // program's own file.
                    jTask.IconResourcePath = listItemIcon[itemIndex];
                }
                else //folder
                {
                    // Folders open through explorer.exe in the Windows directory, with the folder
                    // path as its argument and the recorded icon (explorer's for the simple tab).
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                    path += "\\explorer.exe";

                    jTask.ApplicationPath = path;
                    jTask.Arguments = itemP;
                    jTask.IconResourcePath = listItemIcon[itemIndex];
                }

                // For example, an application followed by the folder D:\Docs gives two tasks, the
                // second running explorer.exe with the argument D:\Docs.
                jList.JumpItems.Add(jTask);
                itemIndex += 1;
            });

            jList.Apply();
            SetStatusLog("Jumplist has been created!");
        }





        /// <summary>
        /// Works like the simple tab's browse, but also fills an empty icon box: with the chosen
        /// file itself, or with explorer.exe for a folder.
        /// </summary>
        private void btnAdvBrowseItem_Click(object sender, RoutedEventArgs e)
        {
            if (checkBoxAdvFolder.IsChecked == false)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.DefaultExt = ".exe";
                dialog.Filter = "Application (.exe)|*.exe|All files (*.*)|*.*";

                // Show open file dialog box
                Nullable<bool> result = dialog.ShowDialog();

                // Process open file dialog box results 
                if (result == true)
                {
                    tbxAdvItemPath.Text = dialog.FileName;

                    if (tbxAdvItemName.Text == "")
                        {tbxAdvItemName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);}

                    if (tbxAdvItemIcon.Text == "")
                        {tbxAdvItemIcon.Text = dialog.FileName;}
                }
            }
            else
            {
                var dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.ShowDialog();

                if (dialog.SelectedPath != "")
                {
                    tbxAdvItemPath.Text = dialog.SelectedPath;

                    if (tbxAdvItemName.Text == "")
                        {tbxAdvItemName.Text = Path.GetFileNameWithoutExtension(dialog.SelectedPath);}

                    if (tbxAdvItemIcon.Text == "")
                        {tbxAdvItemIcon.Text = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\explorer.exe";}

                }
            }
        }

        /// <summary>
        /// The chosen .ico or .exe becomes the item's icon resource path; cancelling leaves the box
        /// unchanged.
        /// </summary>
        private void btnAdvBrowseIcon_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".ico";
            dialog.Filter = "Icon (.ico)|*.ico|Application (.exe)|*.exe";

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                tbxAdvItemIcon.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Unlike the simple tab, an icon is required here and the argument box is stored as typed,
        /// even when empty.
        /// </summary>
        private void btnAdvAddItem_Click(object sender, RoutedEventArgs e)
        {
            string jCat = comboAdvCat.SelectedValue.ToString();

            if (tbxAdvItemName.Text != "" && tbxAdvItemPath.Text != "" && jCat != "" && tbxAdvItemIcon.Text != "")
            {

                listItemName.Add(tbxAdvItemName.Text);
                listItemPath.Add(tbxAdvItemPath.Text);
                listItemToCat.Add(jCat);
                listItemIcon.Add(tbxAdvItemIcon.Text);
                // For a folder item this argument is stored but not used; the Create buttons pass
                // the folder path as explorer's argument instead.
                listItemArg.Add(tbxAdvAppArg.Text);
                listItemIsFolder.Add(checkBoxAdvFolder.IsChecked == true);


                SetStatusLog("Jumplist item has been added:");
                SetStatusLog("Name: " + tbxAdvItemName.Text);
                SetStatusLog("File: " + Path.GetFileName(tbxAdvItemPath.Text));
                SetStatusLog("Icon: " + Path.GetFileName(tbxAdvItemIcon.Text));
                SetStatusLog("Argument: " + tbxAdvAppArg.Text);
                SetStatusLog("Category: " + jCat);
                SetStatusLog("");


                // All four inputs are cleared; the category and folder check box keep their state.
                tbxAdvItemPath.Text = "";
                tbxAdvItemName.Text = "";
                tbxAdvItemIcon.Text = "";
                tbxAdvAppArg.Text = "";

            }
            else
                {MessageBox.Show("Information are missing!");}
        }


        /// <summary>
        /// Produces the same jumplist as btnJumpCreate_Click, from every item of both tabs.
        /// </summary>
        private void btnAdvCreate_Click(object sender, RoutedEventArgs e)
        {
            var jList = new JumpList();
            JumpList.SetJumpList(Application.Current, jList);


            int itemIndex = 0;

            //create loop
            listItemPath.ForEach(delegate(String itemP) 
            {
                var jTask = new JumpTask();
                jTask.Title = jTask.Description = listItemName[itemIndex];

                jTask.CustomCategory = listItemToCat[itemIndex];

                if (listItemIsFolder[itemIndex] == false) //application
                {
                    jTask.ApplicationPath = itemP;
                    jTask.Arguments = listItemArg[itemIndex];
                    jTask.IconResourcePath = listItemIcon[itemIndex];
                }
                else //folder
                {
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                    path += "\\explorer.exe";

                    jTask.ApplicationPath = path;
                    jTask.Arguments = itemP;
                    jTask.IconResourcePath = listItemIcon[itemIndex];
                }


                jList.JumpItems.Add(jTask);
                itemIndex += 1;
            });

            jList.Apply();
            SetStatusLog("Jumplist has been created!");
        }




        /// <summary>
        /// The argument box is enabled only for application items, since a folder task's argument
        /// is always its own path.
        /// </summary>
        private void checkBoxAdvFolder_Unchecked(object sender, RoutedEventArgs e)
        {
            tbxAdvAppArg.IsEnabled = true;
        }

        private void checkBoxAdvFolder_Checked(object sender, RoutedEventArgs e)
        {
            tbxAdvAppArg.IsEnabled = false;
        }




        /// <summary>
        /// Only fills the text box; nothing is written until Enable is clicked.
        /// </summary>
        private void btnStartBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = ".exe";
            dialog.Filter = "Application (.exe)|*.exe|All files (*.*)|*.*";

            // Show open file dialog box
            Nullable<bool> result = dialog.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                tbxStartOnClick.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Replaces any existing StartOnClick.txt with one holding only the chosen path, so App
        /// launches that program on the next start without arguments.
        /// </summary>
        private void btnEnableStart_Click(object sender, RoutedEventArgs e)
        {
            if (tbxStartOnClick.Text != "")
            {
                string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                if (File.Exists(fp + "\\StartOnClick.txt"))
                {
                    File.Delete(fp + "\\StartOnClick.txt");
                    SetStatusLog("StartOnClick.txt was found. This file will been deleted.");
                }

                using (StreamWriter s = new StreamWriter(fp + "\\StartOnClick.txt"))
                {
                    // Write adds no line break; App reads the whole file, trims surrounding
                    // whitespace and line breaks, and passes the rest to Process.Start.
                    s.Write(tbxStartOnClick.Text);
                    SetStatusLog("StartOnClick: Enabled");
                    SetStatusLog("StartOnClick.txt has been created");
                    lblStartOnClickStatus.Content = "Status: Enabled";
                    s.Dispose();
                }
            }
            else
                { MessageBox.Show("Textbox is empty!"); }
        }

        /// <summary>
        /// With no StartOnClick.txt present, nothing happens and no message is logged.
        /// </summary>
        private void btnDisableStart_Click(object sender, RoutedEventArgs e)
        {
            string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\StartOnClick.txt";

            if (File.Exists(fp))
            {
                File.Delete(fp);
                SetStatusLog("StartOnClick: Disabled");
                SetStatusLog("StartOnClick.txt has been deleted");
                lblStartOnClickStatus.Content = "Status: Disabled";
            }
        }
    }
}
