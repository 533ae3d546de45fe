/*
 * Translates keyboard input into the strings the rest of the program consumes, using one of three
 * lookup tables chosen by mode. ReadKeyMap fills the shared dictionary; before it runs,
 * KeyMap_KeyDown returns "" for everything and KeyMap_KeyPress echoes every character.
 * KeyMap_KeyDown handles named keys from a fixed list, KeyMap_KeyPress handles typed characters,
 * and both resolve through KeyValue. A result is a CTL string built by KeyCtl.CtlString, literal
 * text such as "." or "HELP", or "" meaning the input produces nothing.
 */
using System.Collections.Generic;

namespace Command
{
    class KeyMap
    {
        /// <summary>
        /// Maps key names or single typed characters to output strings; its contents are replaced
        /// whenever ReadKeyMap loads a table.
        /// </summary>
        Dictionary<string, string> KeyDic = new Dictionary<string, string>();

        public void ReadKeyMap(string mode)
        {
            // Any other mode value, including null, falls back to the STANDARD table.
            switch (mode)
            {
                case "CLASSIC":
                    KeyMapClassic();
                    break;
                case "STANDARD":
                    KeyMapStandard();
                    break;
                case "ENTER":
                    KeyMapEnter();
                    break;
                default:
                    KeyMapStandard();
                    break;
            }
        }

        #region Public Methods

        /// <summary>
        /// Only names in this list are looked up; other names return "" even if the table has them,
        /// and listed names missing from the current table also return "". For example, "F2" yields
        /// "CTL0004" in STANDARD but "." in CLASSIC and ENTER, while "Left" yields "CTL0008" only
        /// in ENTER.
        /// </summary>
        public string KeyMap_KeyDown(string key)
        {
            string keystr = "";

            switch (key)
            {
                case "Back":
                case "Escape":
                case "F1":
                case "F1, Shift":
                case "F2":
                case "F2, Shift":
                case "F3":
                case "F3, Shift":
                case "F4":
                case "F4, Shift":
                case "F5":
                case "F5, Shift":
                case "F6":
                case "F6, Shift":
                case "F7":
                case "F7, Shift":
                case "F8":
                case "F8, Shift":
                case "F9":
                case "F9, Shift":
                case "F10":
                case "F10, Shift":
                case "F11":
                case "F11 Shift":
                case "F12":
                case "F12, Shift":
                case "Insert":
                case "Insert, Shift":
                case "Delete":
                case "Delete, Shift":
                case "Home":
                case "Home, Shift":
                case "End":
                case "End, Shift":
                case "PageUp":
                case "PageUp, Shift":
                case "Next":
                case "Next, Shift":
                case "Up":
                case "Up, Shift":
                case "Down":
                case "Down, Shift":
                case "Right":
                case "Right, Shift":
                case "Left":
                case "Left, Shift":
                case "Return":
                case "Return, Shift":
                case "Space":
                case "Space, Shift":
                    keystr = KeyValue(key);
                    break;
                default:
                    break;
            }
            return keystr;
        }

        /// <summary>
        /// Backspace, line feed, carriage return, Escape and space produce no output here; Back,
        /// Return, Escape and Space are resolved through KeyMap_KeyDown instead. Any other
        /// character is looked up as a one-character string, so in CLASSIC '/' gives "CTL0001".
        /// </summary>
        public string KeyMap_KeyPress(char key)
        {

            string keystr = "";

            switch (key)
            {
                case '\b': //バックスペースキー
                case '\n': //改行キー
                case '\r': //Enterキー
                case (char)0x1B: //Escキー
                case ' ': //Spaceキー
                    keystr = "";
                    break;
                default:
                    keystr = KeyValue(key.ToString());

                    //設定ファイルにない場合
                    if (keystr == "")
                    {
                        // Unmapped characters pass through unchanged as data, so 'A' gives "A".
                        keystr = key.ToString();
                    }
                    break;
            }

            return keystr;
        }

        #endregion

        /// <summary>
        /// Returns the table value for the key, or "" when it is absent; a null key makes
        /// ContainsKey throw ArgumentNullException, which is caught, logged to the console and also
        /// yields "".
        /// </summary>
        public string KeyValue(string key)
        {
            string val = "";
            try
            {
                if (KeyDic.ContainsKey(key))
                {
                    val = KeyDic[key];
                }
            }
            catch (System.Exception ex)
            { 
                System.Console.WriteLine("[Exception]KeyValue:{0}", ex.ToString());
                val = "";
            }

            return val;
        }

        #region Private Methods

        //CLASSIC-MODE key mapping
        private void KeyMapClassic()
        {
            // Clearing first lets ReadKeyMap be called again to switch modes; without it
            // Dictionary.Add would throw ArgumentException on the first repeated key.
            KeyDic.Clear();
            KeyDic.Add("Escape", KeyCtl.CtlString(KeyCtl.CM_ST));
            KeyDic.Add("Space", KeyCtl.CtlString(KeyCtl.CM_DE));
            // Return sends two commands at once: EXE | SFD = 0x0014 gives "CTL0014".
            KeyDic.Add("Return", KeyCtl.CtlString(KeyCtl.CM_EXE | KeyCtl.CM_SFD));
            KeyDic.Add("F9", KeyCtl.CtlString(KeyCtl.CM_SYY));
            KeyDic.Add("F10", KeyCtl.CtlString(KeyCtl.CM_HYY));
            KeyDic.Add("F11", KeyCtl.CtlString(KeyCtl.CM_CLR));
            KeyDic.Add("F12", KeyCtl.CtlString(KeyCtl.CM_FILTER));
            KeyDic.Add("Back", KeyCtl.CtlString(KeyCtl.CM_BS));
            KeyDic.Add("F1", "HELP");
            // In this mode F2 to F6 type punctuation as data, while typing the characters
            // themselves issues commands through the entries at the end of this table.
            KeyDic.Add("F2", ".");
            KeyDic.Add("F3", ":");
            KeyDic.Add("F4", "-");
            KeyDic.Add("F5", " ");
            KeyDic.Add("F6", "/");
            KeyDic.Add("Delete", KeyCtl.CtlString(KeyCtl.CM_CE));     //BkSp→Delete
            KeyDic.Add("Down", KeyCtl.CtlString(KeyCtl.CM_SFD));      //↓→/
            KeyDic.Add("Up", KeyCtl.CtlString(KeyCtl.CM_HFD));        //↑→-
            // Shift+Space types a literal space even though plain Space sends DE.
            KeyDic.Add("Space, Shift", " ");
            KeyDic.Add("Down, Shift", KeyCtl.CtlString(KeyCtl.CM_SYY)); //↓→SYY
            // Next is the PageDown key's name; it and Shift+Down both send SYY, while PageUp and
            // Shift+Up send HYY.
            KeyDic.Add("Next", KeyCtl.CtlString(KeyCtl.CM_SYY)); //↓→SYY
            KeyDic.Add("Up, Shift", KeyCtl.CtlString(KeyCtl.CM_HYY));    //↑→-YY
            KeyDic.Add("PageUp", KeyCtl.CtlString(KeyCtl.CM_HYY));    //↑→-YY
            // Typed '/', '.', ':' and '-' send ST, EXE, CE and HFD instead of appearing as text.
            KeyDic.Add("/", KeyCtl.CtlString(KeyCtl.CM_ST));
            KeyDic.Add(".", KeyCtl.CtlString(KeyCtl.CM_EXE));
            KeyDic.Add(":", KeyCtl.CtlString(KeyCtl.CM_CE));
            KeyDic.Add("-", KeyCtl.CtlString(KeyCtl.CM_HFD));

        }
        //STANDARD-MODE KEY MAPPING
        private void KeyMapStandard()
        {
            // STANDARD puts each command on a function key, F2 to F9 plus F10 for CCC, and keeps
            // Escape, Space, Return and the arrows as second bindings. Typed punctuation has no
            // entry, so KeyMap_KeyPress passes it through as data.
            KeyDic.Clear();
            KeyDic.Add("Back", KeyCtl.CtlString(KeyCtl.CM_BS));
            KeyDic.Add("F9", KeyCtl.CtlString(KeyCtl.CM_ST));
            KeyDic.Add("F8", KeyCtl.CtlString(KeyCtl.CM_DE));
            KeyDic.Add("F2", KeyCtl.CtlString(KeyCtl.CM_EXE));
            KeyDic.Add("F3", KeyCtl.CtlString(KeyCtl.CM_CE));
            KeyDic.Add("F4", KeyCtl.CtlString(KeyCtl.CM_SFD));
            KeyDic.Add("F5", KeyCtl.CtlString(KeyCtl.CM_HFD));
            KeyDic.Add("F6", KeyCtl.CtlString(KeyCtl.CM_SYY));
            KeyDic.Add("F7", KeyCtl.CtlString(KeyCtl.CM_HYY));
            KeyDic.Add("F10", KeyCtl.CtlString(KeyCtl.CM_CCC));
            KeyDic.Add("F11", KeyCtl.CtlString(KeyCtl.CM_CLR));
            KeyDic.Add("F12", KeyCtl.CtlString(KeyCtl.CM_FILTER));
            KeyDic.Add("F1", "HELP");
            KeyDic.Add("Escape", KeyCtl.CtlString(KeyCtl.CM_ST));
            KeyDic.Add("Space", KeyCtl.CtlString(KeyCtl.CM_DE));
            KeyDic.Add("Return", KeyCtl.CtlString(KeyCtl.CM_EXE | KeyCtl.CM_SFD));
            KeyDic.Add("Delete", KeyCtl.CtlString(KeyCtl.CM_CE));        //BkSp→Delete
            KeyDic.Add("Down", KeyCtl.CtlString(KeyCtl.CM_SFD));        //↓→/
            KeyDic.Add("Up", KeyCtl.CtlString(KeyCtl.CM_HFD));          //↑→-
            KeyDic.Add("Space, Shift", " ");
            KeyDic.Add("Down, Shift", KeyCtl.CtlString(KeyCtl.CM_SYY));  //↓→SYY
            KeyDic.Add("Next", KeyCtl.CtlString(KeyCtl.CM_SYY));  //↓→SYY
            KeyDic.Add("Up, Shift", KeyCtl.CtlString(KeyCtl.CM_HYY));   //↑→-YY
            KeyDic.Add("PageUp", KeyCtl.CtlString(KeyCtl.CM_HYY));   //↑→-YY
        }

        private void KeyMapEnter()
        {
            // ENTER makes Space a literal space and Return send both DE and EXE (0x0006,
            // "CTL0006"); Left sends CE and Delete sends CCC.
            KeyDic.Clear();
            KeyDic.Add("Escape", KeyCtl.CtlString(KeyCtl.CM_ST));
            KeyDic.Add("Space", " ");
            KeyDic.Add("Return", KeyCtl.CtlString(KeyCtl.CM_DE | KeyCtl.CM_EXE));
            KeyDic.Add("F9", KeyCtl.CtlString(KeyCtl.CM_SYY));
            KeyDic.Add("F10", KeyCtl.CtlString(KeyCtl.CM_HYY));
            KeyDic.Add("F11", KeyCtl.CtlString(KeyCtl.CM_CLR));
            KeyDic.Add("F12", KeyCtl.CtlString(KeyCtl.CM_FILTER));
            KeyDic.Add("Back", KeyCtl.CtlString(KeyCtl.CM_BS));
            KeyDic.Add("F1", "HELP");
            KeyDic.Add("F2", ".");
            KeyDic.Add("F3", ":");
            KeyDic.Add("F4", "-");
            KeyDic.Add("F5", " ");
            KeyDic.Add("F6", "/");
            KeyDic.Add("Left", KeyCtl.CtlString(KeyCtl.CM_CE));      //←→入力クリア
            KeyDic.Add("Delete", KeyCtl.CtlString(KeyCtl.CM_CCC));
            KeyDic.Add("Down", KeyCtl.CtlString(KeyCtl.CM_SFD));     //↓→/
            KeyDic.Add("Up", KeyCtl.CtlString(KeyCtl.CM_HFD));       //↑→-
            KeyDic.Add("Space, Shift", " ");
            KeyDic.Add("Down, Shift", KeyCtl.CtlString(KeyCtl.CM_SYY));  //↓→SYY
            KeyDic.Add("Next", KeyCtl.CtlString(KeyCtl.CM_SYY));  //↓→SYY
            KeyDic.Add("Up, Shift", KeyCtl.CtlString(KeyCtl.CM_HYY));    //↑→-YY
            KeyDic.Add("PageUp", KeyCtl.CtlString(KeyCtl.CM_HYY));    //↑→-YY
        }

        #endregion
    }
}
