/*
 * Holds one displayable name/value item, with its number, type, tag, text color, font and cell
 * height. Setting Value raises OnValueChange, and setting TextColor or TextFont raises
 * OnFormatChange, so listeners can refresh content or styling separately. Both events keep their
 * handlers through lock-free compare-exchange loops. Each constructor applies the same defaults
 * before any supplied values. GetColumnHeader supplies three header labels, and Add is an
 * overridable hook that does nothing here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FCollector.DataStruct
{
    public class InfoDataStruct
    {
        private int m_Number;
        private int m_Type;
        private string m_Name;
        private string m_Value;
        private object m_Tag;
        private Color m_TextColor;
        private Font m_Font;
        private int m_CellHeight;
        private Action m_OnValueChange;
        private Action m_OnFormatChange;

        public int Number
        {
            get => m_Number;
            set => m_Number = value;
        }

        public int Type
        {
            get => m_Type;
            set => m_Type = value;
        }

        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        public string Value
        {
            get => m_Value;
            set
            {
                // The value is stored before handlers run, so they read the new Value. The event
                // fires even when the value is unchanged, and the null-conditional skips it when
                // nobody is subscribed.
                m_Value = value;
                m_OnValueChange?.Invoke();
            }
        }

        public object Tag
        {
            get => m_Tag;
            set => m_Tag = value;
        }

        public Color TextColor
        {
            get => m_TextColor;
            set
            {
                // Color and font share one notification, so a handler cannot tell which of the two
                // changed.
                m_TextColor = value;
                m_OnFormatChange?.Invoke();
            }
        }

        public Font TextFont
        {
            get => m_Font;
            set
            {
                m_Font = value;
                m_OnFormatChange?.Invoke();
            }
        }

        public int CellHeight
        {
            get => m_CellHeight;
            // Unlike Value and the format properties, changing CellHeight raises no event.
            set => m_CellHeight = value;
        }

        public event Action OnValueChange
        {
            add
            {
                Action temp;
                Action currentValue = m_OnValueChange;
                do
                {
                    temp = currentValue;
                    Action desiredValue = temp + value;
                    currentValue = System.Threading.Interlocked.CompareExchange(ref m_OnValueChange, desiredValue, temp);
                }
                while (currentValue != temp);
            }
            remove
            {
                Action temp;
                Action currentValue = m_OnValueChange;
                do
                {
                    temp = currentValue;
                    // Subtracting removes the last matching handler. The result stays unchanged if
                    // the handler is absent, and becomes null when the final handler is removed.
                    Action desiredValue = temp - value;
                    currentValue = System.Threading.Interlocked.CompareExchange(ref m_OnValueChange, desiredValue, temp);
                }
                while (currentValue != temp);
            }
        }

        public event Action OnFormatChange
        {
            add
            {
                Action temp;
                Action currentValue = m_OnFormatChange;
                do
                {
                    temp = currentValue;
                    Action desiredValue = temp + value;
                    currentValue = System.Threading.Interlocked.CompareExchange(ref m_OnFormatChange, desiredValue, temp);
                }
                while (currentValue != temp);
            }
            remove
            {
                Action temp;
                Action currentValue = m_OnFormatChange;
                do
                {
                    temp = currentValue;
                    Action desiredValue = temp - value;
                    currentValue = System.Threading.Interlocked.CompareExchange(ref m_OnFormatChange, desiredValue, temp);
                }
                while (currentValue != temp);
            }
        }

        public InfoDataStruct()
        {
            m_Value = string.Empty;
            m_TextColor = Color.Black;
            // Each instance creates its own 9-point regular font, using a font name taken from
            // resources.
            m_Font = new Font(Properties.Resources.strMicrosoftJhengHei, 9, FontStyle.Regular);
        }

        public InfoDataStruct(string name, string value)
        {
            m_Value = string.Empty;
            m_TextColor = Color.Black;
            m_Font = new Font(Properties.Resources.strMicrosoftJhengHei, 9, FontStyle.Regular);
            // These assignments go through the property setters. No handler can be subscribed yet,
            // so setting Value here raises nothing.
            Name = name;
            Value = value;
        }

        public InfoDataStruct(string name, int number, string value)
        {
            m_Value = string.Empty;
            m_TextColor = Color.Black;
            m_Font = new Font(Properties.Resources.strMicrosoftJhengHei, 9, FontStyle.Regular);
            Name = name;
            Number = number;
            Value = value;
        }

        public virtual void Add(object data)
        {
        }

        public virtual string[] GetColumnHeader()
        {
            // The headers come back in a fixed order: a literal "Number" label, then two resource
            // strings.
            return new List<string> { "Number", Properties.Resources.strItemName, Properties.Resources.SValue }.ToArray();
        }
    }
}
