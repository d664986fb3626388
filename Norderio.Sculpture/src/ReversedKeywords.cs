/*
 * Provides a short list of reserved words as an ArrayList.
 */
using System.Collections;

namespace Norderio.Sculpture
{
    public static class ReversedKeywords
    {
        
        static ArrayList Keywords;

        public static ArrayList Values
        {
            get
            {
                // Each read builds a new list, so any change a caller makes to the returned list
                // is lost on the next read.
                Keywords=new ArrayList();
                Keywords.Add("object");
                Keywords.Add("class");
                Keywords.Add("Event");
                return Keywords;
            }
        }
    }
}
