/*
 * Carries the fields of one feedback submission as plain settable properties with no checks. When
 * left unset, ShopId defaults to Guid.Empty and the two contact hours default to null.
 */
using System;

namespace Jalnerel.Mobile.SharedServices
{
  public class FeedbackParam
  {
    public FeedbackParam()
    {
    }

    public string Title { get; set; }

    public string Region { get; set; }

    public string Address { get; set; }

    public string Message { get; set; }

    public Guid ShopId { get; set; }

    public int Type { get; set; }

    public bool IsResponseRequired { get; set; }

    public int? HourCommunicateFrom { get; set; }

    public int? HourCommunicateTo { get; set; }

    public string MobileNumber { get; set; }

    public string Email { get; set; }

    public string ChequeScanImagePath { get; set; }

    public string AttachmentPath { get; set; }
  }
}
