/*
 * Plain data holder for one club news item, with its date as a preformatted string and its icon
 * and image as URL strings.
 */
using System;

namespace Jalnerel.Mobile.ViewModels.Clubs.Models
{
    public class ClubNews
    {
        public ClubNews()
        {
        }

        public Guid Id { get; set; }

        public string Title { get; set; }

        public string DateAsString { get; set; }

        public string Description { get; set; }

        public string Notes { get; set; }

        public string IconUrl { get; set; }

        public string ImageUrl { get; set; }
    }
}
