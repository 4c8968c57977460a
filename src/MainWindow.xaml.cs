/*
 * Builds a randomly growing tree under three fixed roots and shows it through a TreeSearch object
 * set as the window's data context. The constructor runs the add routine thirty times before the
 * window appears, and the second handler expands the top two levels. TreeSearch raises no change
 * notifications, so the add routine rebinds the data context to refresh the tree and the count.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using TreeViewPerformance.Models;

namespace TreeViewPerformance
{
    public partial class MainWindow : Window
    {
        private TreeSearch treeSearch = new TreeSearch();

        public ObservableCollection<TreeViewMenuItem> TreeItems;

        public MainWindow()
        {
            InitializeComponent();

            DataContext = this.treeSearch;

            for (int i = 0; i < 30; i++)
            {
                this.Button_Click(this, null);
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void Button_Click(object sender, RoutedEventArgs e)
        {

            Random random = new Random();
            // Random.Next excludes its upper bound, so each character is a, b, c or d, giving
            // sixteen possible two-letter keys.
            int alphaSize = 4;
            char lowerChar = 'a';
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 2; i++)
            {
                char c = (Char)random.Next(lowerChar, lowerChar + alphaSize);
                sb.Append(c);
            }
            var toAdd = sb.ToString();


            // One key is reused in all ten passes, so once it exists under a node, TryAdd returns
            // false there and neither the count nor a refresh happens.
            for (int i = 0; i < 10; i++)
            {
                foreach (var item in this.treeSearch.TreeItems)
                {
                    // Next(1, 10) returns 1 to 9, so each node gets the key with a one in nine
                    // chance per pass.
                    if (random.Next(1, 10) == 1)
                        if (item.Items.TryAdd(item.Key + "|" + toAdd, new TreeViewMenuItem { Key = toAdd }))
                        {
                            this.treeSearch.count++;
                            item.RefreshNode();
                        }

                    // Adds go into the child's own dictionary, not item.Items, so this enumeration
                    // is not disturbed.
                    foreach (var child in item.Items)
                    {
                        if (random.Next(1, 10) == 1)
                            if (child.Value.Items.TryAdd(child.Key + "|" + toAdd, new TreeViewMenuItem { Key = toAdd }))
                            {
                                child.Value.RefreshNode();
                                this.treeSearch.count++;
                            }
                    }
                }
            }


            // Assigning the same object again would be no change, so clearing first makes every
            // binding re-read TreeItems and Count.
            this.DataContext = null;
            this.DataContext = this.treeSearch;
        }


        private void Button_Click2(object sender, RoutedEventArgs e)
        {
            // ToList copies each level before iterating, and RefreshNode raises TreeItems on the
            // root once per child.
            this.treeSearch.TreeItems.ToList().ForEach(item =>
            {

                item.IsExpanded = true;
                item.Items.ToList().ForEach(child =>
                {
                    child.Value.IsExpanded = true;
                    item.RefreshNode();
                });
            });
        }

    }
    public class TreeSearch
    {

        public ObservableCollection<TreeViewMenuItem> TreeItems { get; set; }

        public int count { get; set; }
        public string Count => count.ToString();


        public RadTreeViewItem LastSelectedItem { get; internal set; }

        public TreeSearch()
        {
            TreeItems = new ObservableCollection<TreeViewMenuItem>();
            TreeItems.Add(new TreeViewMenuItem { Key = "A" });
            TreeItems.Add(new TreeViewMenuItem { Key = "B" });
            TreeItems.Add(new TreeViewMenuItem { Key = "C" });

        }

    }

}
