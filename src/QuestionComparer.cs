/*
 * Orders questions by ascending SlideIndex. Questions on the same slide compare equal, so a sort
 * leaves their relative order unspecified.
 */
namespace TelnoRa
{
    using System.Collections.Generic;

    public class QuestionComparer : IComparer<Question>
    {
        public int Compare(Question x, Question y)
        {
            if (x.SlideIndex < y.SlideIndex)
                return -1;
            else if (x.SlideIndex > y.SlideIndex)
                return 1;
            else
                return 0;
        }
    }
}
