/*
 * One mail record; its three text fields start as empty strings rather than null.
 */
namespace KBEngine
{
    public class mail
    {
        public int valibDate;
        public string gameName = "";
        public string title = "";
        public string content = "";
    }
}
