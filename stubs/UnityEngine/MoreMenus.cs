// Engine stand-in: UnityEngine.UI's ToggleGroup: of the toggles in a group, turning one on turns the others off.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();
    }

    public partial class Toggle
    {
        ToggleGroup m_Group;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                m_Group?.m_Toggles.Remove(this);
                m_Group = value;
                m_Group?.m_Toggles.Add(this);
            }
        }

        void TurnOthersOff()
        {
            foreach (Toggle t in m_Group.m_Toggles.ToArray())
            {
                if (t != this)
                {
                    t.isOn = false;
                }
            }
        }
    }
}
