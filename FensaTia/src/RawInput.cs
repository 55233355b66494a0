/*
 * Wraps one of two raw input layouts, a 64-bit one and a 32-bit one, behind a single set of
 * properties. Each property picks a layout by the process pointer size.
 */
namespace FensaTia {
    public class RawInput {
        private RawInput64 _rawObj64;
        private RawInput32 _rawObj32;

        public RawInput(RawInput64 rawObj) {
            _rawObj64 = rawObj;
        }
        public RawInput(RawInput32 rawObj) {
            _rawObj32 = rawObj;
        }

        public RawInputHeader Header {
            get {
                // The choice follows the running process, not the constructor used, so callers
                // must pass the layout that matches the process bitness.
                if (System.IntPtr.Size != 4) {
                    return _rawObj64.Header;
                } else {
                    return _rawObj32.Header;
                }
            }
        }
        public RawMouse Mouse {
            get {
                if (System.IntPtr.Size != 4) {
                    return _rawObj64.Mouse;
                } else {
                    return _rawObj32.Mouse;
                }
            }
        }
        public RawKeyboard Keyboard {
            get {
                if (System.IntPtr.Size != 4) {
                    return _rawObj64.Keyboard;
                } else {
                    return _rawObj32.Keyboard;
                }
            }
        }
    } // class RawInput
}
