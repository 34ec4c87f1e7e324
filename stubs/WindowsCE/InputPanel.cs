// Stand-in for the device's Microsoft.WindowsCE.Forms.InputPanel (the on-screen keyboard of
// Windows Mobile), which no desktop has: it keeps the state the forms set and shows nothing.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        public InputPanel() { }

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled { get; set; }
    }
}
