/*
 * Describes one poll: its ID, question text, publish date, active flag, answers and whether it has
 * been answered.
 */
using System;
using System.Collections.Generic;

namespace DomainClasses
{
    public class ListActivePollViewModel
    {
        public long Id { get; set; }

        public string QuestionText { get; set; }

        public DateTime PublishDate { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Answers maps strings to strings and stays null until it is assigned.
        /// </summary>
        public Dictionary<string, string> Answers { get; set; }

        public bool IsAnswered { get; set; }

    }
}
