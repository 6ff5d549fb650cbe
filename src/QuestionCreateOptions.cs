/*
 * Holds the question type and wizard flag handed to question creation; both are set by the
 * constructor and can be changed later.
 */
using System;

namespace TelnoRa
{
    public class QuestionCreateOptions
    {
        public bool Wizard { get; set; }
        public QuestionType Type { get; set; }

        public QuestionCreateOptions(QuestionType type, bool wizard)
        {
            this.Type = type;
            this.Wizard = wizard;
        }
    }
}
