/*
 * Input carrying the new and old password strings with the session and record ids.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class UpdatePasswordInputParameter
    {
        public string Password { get; set; }
        public string OldPassword { get; set; }

        public Guid SessionId { get; set; }
        public Guid Id { get; set; }
    }
}
