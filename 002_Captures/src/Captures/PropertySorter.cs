/*
 * Controls how the tool settings appear in a property grid. The converter reads each property's
 * PropertyOrderAttribute, using 0 when it is absent. It sorts name-and-order pairs by order, then
 * by name, and hands the names to PropertyDescriptorCollection.Sort to fix the display order.
 * UpDownValueEditor replaces text entry for integer properties with a drop-down spinner from 0 to
 * 100.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
namespace Captures
{
    /// <summary>
    /// Sort properties according to the order in PropertyOrderAttribute
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returning true makes the grid ask GetProperties for the list and lets the object expand.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// For Highlight, MenuText (1), HighlightColor (2) and PenWidth (3) display in that order.
        /// Properties without the attribute get 0, so they come before all ordered ones,
        /// alphabetically.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList sortedProperties = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
            {
                Attribute attribute = pd.Attributes[typeof(PropertyOrderAttribute)];

                if (attribute != null)
                {
                    //if the attribute is found, then create a pair object to hold it
                    PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
                    sortedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    //no attribute is found, so just create a pair with 0
                    sortedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }

            //sort the property order pair list by value
            sortedProperties.Sort();

            //now, build a list of sorted PropertyDescriptors
            ArrayList propertyNames = new ArrayList();

            foreach (PropertyOrderPair pop in sortedProperties)
            {
                propertyNames.Add(pop.Name);
            }

            // Sort with a name array places the named descriptors in exactly that order.
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }

    [Serializable]
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;
        public PropertyOrderAttribute(int order)
        {
            _order = order;

        }

        public int Order
        {
            get { return _order; }
        }
    }

    public class PropertyOrderPair : IComparable
    {
        //hold the order and name values for the property
        private int _order;
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        public PropertyOrderPair(string name, int order)
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// For IComparable interface
        /// </summary>
        public int CompareTo(object obj)
        {
            // Orders by number ascending and breaks ties by name with String.Compare, so (0,"B")
            // sorts before (1,"A") and (2,"A") before (2,"B"). Comparing with anything but a pair
            // throws InvalidCastException.
            int otherOrder = ((PropertyOrderPair)obj)._order;
            if (otherOrder == _order)
            {
                //if the orders are equal, then return the alphabetical comparison
                string otherName = ((PropertyOrderPair)obj)._name;
                return String.Compare(_name, otherName);
            }
            else if (otherOrder > _order)
            {
                return -1;
            }

            return 1;
        }
    }

    public class UpDownValueEditor : UITypeEditor
    {
        #region Overrides of UITypeEditor

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Shows a NumericUpDown limited to whole numbers from 0 to 100 and blocks in
        /// DropDownControl until the drop-down closes, then returns the spinner value as an int. A
        /// current value outside 0–100 makes setting Value throw ArgumentOutOfRangeException.
        /// Without the editor service the value comes back unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService windowsFormsEditorService = null;
            if (provider != null)
                windowsFormsEditorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (windowsFormsEditorService != null)
            {
                NumericUpDown upDownControl = new NumericUpDown();
                upDownControl.DecimalPlaces = 0;
                upDownControl.Minimum = 0;
                upDownControl.Maximum = 100;
                upDownControl.Value = Convert.ToInt32(value);
                windowsFormsEditorService.DropDownControl(upDownControl);
                value = (int)upDownControl.Value;
            }
            return value;
        }
        #endregion
    }
}
