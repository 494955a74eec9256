/*
 * Copies a private office message contract into a model and adds a shortened form of the text for
 * list display.
 */
using Contracts.Customer;
using System;

namespace Jalnerel.Mobile.SharedServices.PersonalCampaign
{
	public class PrivateOfficeMessageModel : IPrivateOfficeMessageModel
	{
		public PrivateOfficeMessageModel(PrivateOfficeMessage privateOfficeMessage)
		{
			DateCreated = privateOfficeMessage.DateCreated;
			Id = privateOfficeMessage.Id;
			Priority = privateOfficeMessage.Priority;
			Status = privateOfficeMessage.Status;
			Text = privateOfficeMessage.Text;
		}

		public DateTime DateCreated { get; set; }
		public Guid Id { get; set; }
		public byte Priority { get; set; }
		public byte Status { get; set; }
		public string Text { get; set; }

		public string TextCut 
		{ 
			get
			{
				// Text longer than 50 characters is cut to its first 50 characters plus three
				// dots, so a 60-character text becomes 53 characters. Text must not be null when
				// this is read.
				if(Text.Length > 50)
					return Text.Substring(0, 50) + "...";
				else
					return Text;
			}
		}
	}
}
