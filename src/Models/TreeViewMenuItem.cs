/*
 * Models one tree node with a label, a count, expansion, selection and match flags, and children
 * held in a string-keyed dictionary. Setters go through SetValue or SetValueMulti, which raise
 * PropertyChanged only on a change, and Key and Count also announce Label. The dictionary raises
 * nothing itself, so after direct adds RefreshNode must be called for bound views to see them
 * through TreeItems.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TreeViewPerformance.Models
{
    public class TreeViewMenuItem : INotifyPropertyChanged
    {
        private string key;
        private int count;

        private bool isExpanded;

        private bool isMultiSelected;

        private bool isSelected;

        private Dictionary<string, TreeViewMenuItem> items = new Dictionary<string, TreeViewMenuItem>();

        private bool match = true;

        public TreeViewMenuItem(string key, string rawKey, int count, Dictionary<string, TreeViewMenuItem> items)
        {
            Key = key;
            RawKey = rawKey;
            Count = count;
            Items = items;
        }

        public TreeViewMenuItem()
        {

        }

        public string Label
        {
            // For Key "A" and Count 3 this gives "A  (3)", with two spaces.
            get { return string.Format("{0}  ({1})", Key, Count); }
        }

        public string Key
        {
            get { return key; }
            set { SetValueMulti(ref key, value, "Key,Label"); }
        }

        public string RawKey { get; set; }


        public int Count
        {
            get { return count; }
            set { SetValueMulti(ref count, value, "Count,Label"); }

        }


        public Dictionary<string, TreeViewMenuItem> Items
        {
            get { return items; }
            // Raises TreeItems rather than Items, since that is the collection built from this
            // dictionary.
            set { SetValue(ref items, value, "TreeItems"); }

        }

        public ObservableCollection<TreeViewMenuItem> TreeItems
        {
            // Each read builds a fresh collection from the current values, so changes to the
            // returned collection never reach items.
            get => new ObservableCollection<TreeViewMenuItem>(items.Values.ToList());
        }

        public string FullKey
        {
            // A null ParentKey concatenates as empty and the leading bar is trimmed: with RawKey
            // "ab", a null ParentKey gives "ab" and ParentKey "A" gives "A|ab".
            get => (ParentKey + "|" + RawKey).TrimStart('|');
        }

        public string ParentKey { get; set; }

        public void RefreshNode() => this.RaisePropertyChanged("TreeItems");

        private void RaisePropertyChanged(string v)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(v));
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set { SetValue(ref isExpanded, value, "IsExpanded"); }
        }

        public bool IsMultiSelected
        {
            get { return isMultiSelected; }
            set { SetValue(ref isMultiSelected, value, "IsMultiSelected"); }
        }

        public bool IsSelected
        {
            get { return isSelected; }

            set { SetValue(ref isSelected, value, "IsSelected"); }
        }



        private bool IsCriteriaMatched(string criteria)
        {
            // Null or empty criteria match every node; otherwise the label is searched
            // case-insensitively, so the digits of the count can match too.
            return (string.IsNullOrEmpty(criteria) || Label.Contains(criteria, StringComparison.InvariantCultureIgnoreCase));
        }

        #region Notify

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsMatch
        {
            get { return match; }
            set { SetValue(ref match, value, "IsMatch"); }
        }

        public bool SetValue<T>(ref T target, T value, string propName)
        {
            // A null reference target counts as a change even when value is also null; value types
            // fall to Equals, so setting IsExpanded to its current value raises nothing.
            if (target == null || !target.Equals(value))
            {
                target = value;
                this.RaisePropertyChanged(propName);
                return true;
            }
            return false;
        }

        public void SetValueMulti<T>(ref T target, T value, string propNameList)
        {
            if (target == null || !target.Equals(value))
            {
                target = value;
                // Names are split on commas only, so the list must not contain spaces.
                var names = propNameList.Split(',');

                foreach (var propName in names)
                {
                    this.RaisePropertyChanged(propName);
                }
            }
        }
        #endregion


    }

}
