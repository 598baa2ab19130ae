/*
 * Wraps a string-keyed dictionary so that WPF can bind to its entries both by indexer path and as
 * dynamic members, and it raises PropertyChanged when an entry is written through either route.
 * The indexer and TrySetMember both write into the same dictionary and notify with the key as the
 * property name. Clone and EmptyCopy rebuild a fresh instance key by key through the indexer.
 * ChangeKey swaps in a rebuilt dictionary. Selected is a plain property kept outside the
 * dictionary, so GetDynamicMemberNames never lists it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;

namespace ReproduceInfragisticsIssue
{
    public class BindableDynamicDictionary : DynamicObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged = null;
        /// <summary>
        /// Holds every dynamic entry. The constructor that takes a dictionary and ChangeKey replace
        /// this reference rather than editing the existing dictionary.
        /// </summary>
        private Dictionary<string, object> data = new Dictionary<string, object>();
        //SelectionIndicator column isn't work in Infragistics
        private bool selected = true;

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                RaisePropertyChanged("Selected");
            }
        }

        public object this[string key]
        {
            get
            {
                // A missing key reads as null instead of throwing. Index-path bindings such as
                // "[Att 1]" therefore show an empty cell for rows that lack that key.
                if (data.ContainsKey(key))
                    return data[key];
                else
                    return null;
            }
            set
            {
                data[key] = value;
                RaisePropertyChanged(key);
            }
        }

        public BindableDynamicDictionary()
        {
        }

        public BindableDynamicDictionary(IDictionary<string, object> data)
        {
            // Copies the given entries, so later changes to the caller's dictionary do not reach
            // this instance. Selected keeps its default of true.
            this.data = new Dictionary<string, object>(data);
        }

        public BindableDynamicDictionary Clone()
        {
            var clone = new BindableDynamicDictionary();
            foreach (var item in data)
                clone[item.Key] = item.Value;
            return clone;
        }

        public BindableDynamicDictionary EmptyCopy()
        {
            var fresh = new BindableDynamicDictionary();
            // Keeps the key set but gives every value String.Empty. For example, a row built by
            // MyViewModel yields "Label" and "Att 1" to "Att 5", all set to "".
            foreach (var item in data)
                fresh[item.Key] = String.Empty;
            return fresh;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Unlike the indexer, this returns false for a missing key, so the dynamic member
            // lookup fails instead of yielding null.
            return data.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            data[binder.Name] = value;
            RaisePropertyChanged(binder.Name);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return data.Keys;
        }

        public bool ContainsKey(string key)
        {
            return data.ContainsKey(key);
        }

        public void Remove(string key)
        {
            data.Remove(key);
        }

        /// <summary>
        /// Rebuilds the dictionary with oldkey renamed to newkey and every other entry copied as
        /// is. It raises no PropertyChanged, so bindings pick up the renamed column only when they
        /// next read the value.
        /// </summary>
        public void ChangeKey(string oldkey, string newkey)
        {
            var newData = new Dictionary<string, object>();
            foreach (var key in data.Keys)
            {
                if (key == oldkey) newData[newkey] = data[key];
                else newData[key] = data[key];
            }
            data = newData;
        }

        /// <summary>
        /// When no name is passed, CallerMemberName fills in the calling member's name.
        /// </summary>
        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string property = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
