/*
 * Holds one participant's keypad answer as both a typed string and a list of Key values, along
 * with its response time, display type, address and weight. The static helpers convert between
 * three forms of the same key: an index from 1 to 10, a character (a digit, a letter A to J, or a
 * separator) and a Key value. SetData keeps RawString and Keys in step whichever one is given.
 * Read relies on that by storing only the string and rebuilding the keys from it. Write and Read
 * agree on a fixed three-item list per Settings entry.
 */
using System;
using System.Collections.Generic;

using SourceGrid;
using Microsoft.Win32;

namespace TelnoRa
{
    /// <summary>
    /// The Serializable attribute lets BinaryFormatter copy a whole answer, as Utilities.DeepClone
    /// does; every field type must also be serializable for that to work.
    /// </summary>
    [Serializable]
    public class UserAnswer
    {
        /// <summary>
        /// RawString and Keys are two views of the same input, so change them through SetData to
        /// keep them consistent. Write does not store weight or displayType, so an answer read back
        /// has the constructor defaults for them.
        /// </summary>
        private string rawString;
        private List<Key> keys;
        private int responseTime;
        private DisplayType displayType;
        private Address address;
        private int weight;

        public string RawString { get { return rawString; } set { rawString = value; } }
        public List<Key> Keys { get { return keys; } set { keys = value; } }
        public int ResponseTime { get { return responseTime; } set { responseTime = value; } }
        public DisplayType DisplayType { get { return displayType;  } set { displayType = value;  } }
        public Address Address { get { return address; } set { address = value; } }
        public int Weight { get { return weight; } set { weight = value; } }

        /// <summary>
        /// The item order must match the indexes Read uses: 0 is the address text, 1 the raw string
        /// and 2 the response time. Keys are not stored because Read rebuilds them from the raw
        /// string.
        /// </summary>
        public virtual void Write(Settings settings, string domain, string key)
        {
            List<string> line = new List<string>();
            line.Add(Address.Write());
            line.Add(RawString);
            line.Add(ResponseTime.ToString());
            settings.SetItem(domain, key, line);
        }

        /// <summary>
        /// Returns null when the item is absent. Otherwise the rebuilt answer keeps the NUMERIC
        /// display type and weight 1 from the constructor, whatever the written answer had.
        /// </summary>
        public static UserAnswer Read(Settings settings, string domain, string key)
        {
            List<string> line;
            if (settings.GetItem(domain, key, out line))
            {
                UserAnswer userAnswer = new UserAnswer();
                userAnswer.Address = Address.Read(line[0]);
                userAnswer.SetData(line[1]);
                userAnswer.ResponseTime = Convert.ToInt32(line[2]);
                return userAnswer;
            }
            return null;
        }

        /// <summary>
        /// Index 10 stands for the 0 key, so indexes 1 to 10 put 0 after 9; index 0 and every other
        /// value give KEY_INVALID. KeyToIndex is the inverse: IndexToKey(10) is KEY_0 and
        /// KeyToIndex(KEY_0) is 10.
        /// </summary>
        public static Key IndexToKey(int index)
        {
            switch (index)
            {
                default:
                    return Key.KEY_INVALID;
                case 10: return Key.KEY_0;
                case 1: return Key.KEY_1;
                case 2: return Key.KEY_2;
                case 3: return Key.KEY_3;
                case 4: return Key.KEY_4;
                case 5: return Key.KEY_5;
                case 6: return Key.KEY_6;
                case 7: return Key.KEY_7;
                case 8: return Key.KEY_8;
                case 9: return Key.KEY_9;
            }
        }

        /// <summary>
        /// KEY_SEPARATOR, KEY_INVALID and any other unlisted key give -1, which is outside the 1 to
        /// 10 range.
        /// </summary>
        public static int KeyToIndex(Key key)
        {
            switch (key)
            {
                default:
                    return -1;
                case Key.KEY_0: return 10;
                case Key.KEY_1: return 1;
                case Key.KEY_2: return 2;
                case Key.KEY_3: return 3;
                case Key.KEY_4: return 4;
                case Key.KEY_5: return 5;
                case Key.KEY_6: return 6;
                case Key.KEY_7: return 7;
                case Key.KEY_8: return 8;
                case Key.KEY_9: return 9;
            }
        }

        public static Key CharToKey(char c)
        {
            switch (c)
            {
                case '1':
                case 'A':
                    return Key.KEY_1;
                case '2':
                case 'B':
                    return Key.KEY_2;
                case '3':
                case 'C':
                    return Key.KEY_3;
                case '4':
                case 'D':
                    return Key.KEY_4;
                case '5':
                case 'E':
                    return Key.KEY_5;
                case '6':
                case 'F':
                    return Key.KEY_6;
                case '7':
                case 'G':
                    return Key.KEY_7;
                case '8':
                case 'H':
                    return Key.KEY_8;
                case '9':
                case 'I':
                    return Key.KEY_9;
                case '#':
                case '.':
                    return Key.KEY_SEPARATOR;
            }
            return Key.KEY_0;
        }

        /// <summary>
        /// Returns '?' when the key or display type has no mapping. ALPHA uses A to J with J for
        /// the 0 key, NUMERIC uses digits with '.' as the separator, and ALPHANUMERIC mixes them:
        /// keys 1 to 5 as digits, 6 to 9 as F to I, and 0 as J. For example, KEY_6 is 'F' in ALPHA,
        /// '6' in NUMERIC and 'F' in ALPHANUMERIC.
        /// </summary>
        public static char KeytoChar(Key key, DisplayType displayType)
        {
            char c = '?';
            switch (displayType)
            {
                case DisplayType.ALPHA:
                    switch (key)
                    {
                        case Key.KEY_0:
                            c = 'J';
                            break;
                        case Key.KEY_1:
                            c = 'A';
                            break;
                        case Key.KEY_2:
                            c = 'B';
                            break;
                        case Key.KEY_3:
                            c = 'C';
                            break;
                        case Key.KEY_4:
                            c = 'D';
                            break;
                        case Key.KEY_5:
                            c = 'E';
                            break;
                        case Key.KEY_6:
                            c = 'F';
                            break;
                        case Key.KEY_7:
                            c = 'G';
                            break;
                        case Key.KEY_8:
                            c = 'H';
                            break;
                        case Key.KEY_9:
                            c = 'I';
                            break;
                        case Key.KEY_SEPARATOR:
                            c = '#';
                            break;
                        default:
                            break;
                    }
                    break;
                case DisplayType.NUMERIC:
                    switch (key)
                    {
                        case Key.KEY_0:
                            c = '0';
                            break;
                        case Key.KEY_1:
                            c = '1';
                            break;
                        case Key.KEY_2:
                            c = '2';
                            break;
                        case Key.KEY_3:
                            c = '3';
                            break;
                        case Key.KEY_4:
                            c = '4';
                            break;
                        case Key.KEY_5:
                            c = '5';
                            break;
                        case Key.KEY_6:
                            c = '6';
                            break;
                        case Key.KEY_7:
                            c = '7';
                            break;
                        case Key.KEY_8:
                            c = '8';
                            break;
                        case Key.KEY_9:
                            c = '9';
                            break;
                        case Key.KEY_SEPARATOR:
                            c = '.';
                            break;
                        default:
                            break;
                    }
                    break;
                case DisplayType.ALPHANUMERIC:
                    switch (key)
                    {
                        case Key.KEY_0:
                            c = 'J';
                            break;
                        case Key.KEY_1:
                            c = '1';
                            break;
                        case Key.KEY_2:
                            c = '2';
                            break;
                        case Key.KEY_3:
                            c = '3';
                            break;
                        case Key.KEY_4:
                            c = '4';
                            break;
                        case Key.KEY_5:
                            c = '5';
                            break;
                        case Key.KEY_6:
                            c = 'F';
                            break;
                        case Key.KEY_7:
                            c = 'G';
                            break;
                        case Key.KEY_8:
                            c = 'H';
                            break;
                        case Key.KEY_9:
                            c = 'I';
                            break;
                        case Key.KEY_SEPARATOR:
                            c = '#';
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return c;
        }

        /// <summary>
        /// Appends one character per key in list order; an empty list gives an empty string.
        /// </summary>
        public static string KeysToString(List<Key> keys, DisplayType displayType)
        {
            string rawString = "";
            foreach (Key key in keys)
            {
                rawString += KeytoChar(key, displayType);
            }
            return rawString;
        }

        /// <summary>
        /// Produces one key per character, so the list is as long as the string; for example,
        /// "12.J" gives KEY_1, KEY_2, KEY_SEPARATOR, KEY_0.
        /// </summary>
        public static List<Key> StringToKeys(string rawData)
        {
            List<Key> keys = new List<Key>();
            foreach (char c in rawData)
            {
                keys.Add(CharToKey(c));
            }

            return keys;
        }

        /// <summary>
        /// Read depends on these defaults for every field it does not store.
        /// </summary>
        public UserAnswer()
        {
            DisplayType = DisplayType.NUMERIC;
            Address = new Address(AddressType.TELNORA, Address.DEFAULT_LOCATION, null);
            Weight = 1;
            RawString = "";
            Keys = new List<Key>();
            ResponseTime = 0;
        }

        /// <summary>
        /// RawString is built from the current display type, so set DisplayType first. The list is
        /// copied, so later changes to the caller's list leave Keys untouched.
        /// </summary>
        public void SetData(List<Key> keys)
        {
            RawString = KeysToString(keys, displayType);
            Keys = new List<Key>(keys);
        }
        /// <summary>
        /// The string is kept exactly as given and the keys are reparsed from it. For example,
        /// "12FG" stays "12FG" whatever DisplayType is, while Keys becomes KEY_1, KEY_2, KEY_6,
        /// KEY_7.
        /// </summary>
        public void SetData(string rawString)
        {
            RawString = rawString;
            Keys = StringToKeys(RawString);
        }
    }
}
