/*
 * Holds a value and its description, both fixed at construction and exposed read-only, for showing
 * selectable values alongside their text.
 */
using System;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class DataSelectItem
    {
        private object m_value;
        private String m_description;

        public DataSelectItem(object value, String description)
        {
            m_value = value;
            m_description = description;
        }

        public object Value
        {
            get { return m_value; }
        }

        public String Description
        {
            get { return m_description; }
        }
    }
}
