/*
 * Static helpers used across the game. They read and write integers in UI Text, list an object's
 * direct children and their components, and parse comma-separated numbers. They also pick random
 * elements or percent chances, read or replace regex matches, and join arrays or lists into
 * comma-separated strings. None of them keeps state apart from the hanzi pattern string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Linq;
using System;
using Object = UnityEngine.Object;

namespace DORVONIX
{
    public class Util : MonoBehaviour
    {
        public static void setText(Text text, int value)
        {
            text.text = value + "";
        }
        public static int getText(Text text)
        {
            // int.Parse throws FormatException when the label is empty or not a whole number.
            return int.Parse(text.text);
        }
        public static bool isin(int value, int min, int max)
        {
            // Both bounds are inclusive, so isin(5, 1, 5) is true.
            return value >= min && value <= max;
        }
        /// <summary>
        /// Children without a T component still add an entry, so positions stay aligned with child
        /// order.
        /// </summary>
        public static List<T> getChilds<T>(GameObject gameObject)
        {
            List<GameObject> gameObjects = getChilds(gameObject);
            List<T> childsT = new List<T>();
            foreach (var item in gameObjects)
            {
                childsT.Add(item.GetComponent<T>());
            }
            return childsT;
        }
        public static List<GameObject> getChilds(GameObject gameObject)
        {
            List<GameObject> childs = new List<GameObject>();
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                childs.Add(gameObject.transform.GetChild(i).gameObject);
            }
            return childs;
        }
        public static GameObject getLastChild(GameObject gameObject)
        {
            // A childless object asks for index -1, which is out of range.
            return gameObject.transform.GetChild(gameObject.transform.childCount - 1).gameObject;
        }
        /// <summary>
        /// The index counts from the first child, the same as Transform.GetChild.
        /// </summary>
        public static GameObject getLastChildAt(GameObject gameObject, int index)
        {
            return gameObject.transform.GetChild(index).gameObject;
        }
        public static List<T> arrayTolist<T>(T[] objects)
        {
            List<T> rs = new List<T>();
            foreach (var item in objects)
            {
                rs.Add(item);
            }
            return rs;
        }
        /// <summary>
        /// Each piece is parsed as a float and truncated, so "1.9,2" gives [1, 2]. A piece that
        /// fails float parsing goes to int.Parse, so an empty piece as in "1,,2" throws
        /// FormatException.
        /// </summary>
        public static int[] stringArrayToIntArray(string content)
        {
            if (content == "")
                return new int[] { };
            return Array.ConvertAll<string, int>(content.Split(','), s =>
            {
                float rs;
                if (float.TryParse(s, out rs))
                {
                    return (int)rs;
                }
                else
                {
                    return int.Parse(s);
                }
            });

        }
        /// <summary>
        /// Regex matching one or more consecutive characters in the range U+4E00 to U+9FA5, for use
        /// with get or set.
        /// </summary>
        public static string hanzi = @"[\u4e00-\u9fa5]+";
        public static int stringArrayToIntArray(string content, int index)
        {
            // The whole string is split and parsed again on every call, and an index past the end
            // throws.
            return stringArrayToIntArray(content)[index];
        }
        public static T ramdonInList<T>(List<T> ts, bool isdelete = false)
        {
            // Random.Range with int arguments excludes the maximum, so the index falls in [0,
            // Count). An empty list throws.
            int index = UnityEngine.Random.Range(0, ts.Count);
            var temp = ts[index];
            if (isdelete)
                ts.Remove(temp);
            return temp;
        }
        public static int ramdon(int min, int max)
        {
            // The maximum is exclusive, so ramdon(1, 6) returns 1 through 5.
            return UnityEngine.Random.Range(min, max);
        }
        public static T ramdonInArray<T>(T[] ts)
        {
            int index = UnityEngine.Random.Range(0, ts.Length);
            return ts[index];
        }
        public static string get(string text, string pattern, int i = 0)
        {
            // Group 0 is the whole match. If nothing matches, Value is an empty string.
            return new Regex(pattern).Match(text).Groups[i].Value;
        }
        public static string set(string text, string pattern, int startat, string value)
        {
            // Replaces only the first match found at or after startat, and text before startat is
            // left unchanged.
            return new Regex(pattern).Replace(text, value, 1, startat);
        }
        public static string setCount(string text, string pattern, int count, string value)
        {
            // A count of -1 makes Regex.Replace replace every match.
            return new Regex(pattern).Replace(text, value, count);
        }
        public static string ArraytoString<T>(T[] ts)
        {
            // An empty array gives "", and [1,2,3] gives "1,2,3" with no trailing comma.
            if (ts.Length < 1)
                return "";
            string rs = "";
            for (int i = 0; i < ts.Length - 1; i++)
            {
                rs += ts[i].ToString() + ",";
            }
            rs += ts[ts.Length - 1].ToString();
            return rs;
        }
        public static string ListtoString<T>(List<T> ts)
        {
            if (ts.Count < 1)
                return "";
            if (ts.Count == 1)
                return ts[0].ToString();
            string rs = "";
            for (int i = 0; i < ts.Count - 1; i++)
            {
                rs += ts[i].ToString() + ",";
            }
            rs += ts[ts.Count - 1].ToString();
            return rs;
        }
        public static bool isTrue(int value)
        {
            // Range(0, 100) yields 0..99, so isTrue(30) succeeds 30 times in 100. A value of 0 or
            // less never succeeds, and 100 or more always does.
            return UnityEngine.Random.Range(0, 100) < value;
        }
        public static string getGameObjectPath(Transform transform)
        {
            // Prepends each ancestor's name while walking up, so a button under Panel under Canvas
            // gives "Canvas/Panel/Button".
            var path = transform.name;
            while (transform.parent != null)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }
            return path;
        }
    }

}
