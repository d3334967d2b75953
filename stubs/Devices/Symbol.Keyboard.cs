// Stand-in for the Symbol.Keyboard SDK: the handheld's keypad alpha mode, kept in memory here.
using System;

namespace Symbol.Keyboard
{
    public class KeyPad : IDisposable
    {
        private static bool alphaMode;

        public bool AlphaMode
        {
            get { return alphaMode; }
            set { alphaMode = value; }
        }

        public void Dispose() { }
    }
}
