/*
 * A serializable Question subtype with an empty constructor and no members of its own.
 */
using System;

namespace TelnoRa
{
    [System.Serializable]
    class QuestionHierarchy : Question
    {
        public QuestionHierarchy()
        {

        }
    }
}
