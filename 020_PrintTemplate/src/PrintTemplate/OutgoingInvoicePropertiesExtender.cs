/*
 * Adds the receiver to the document header values, taken as the argument between orgDevelopment
 * and comment.
 */
using System;

namespace Brarovo.PluginInterfaces.PrintTemplate
{
  public class OutgoingInvoicePropertiesExtender: DocumentPropertiesExtender
  {
    public OutgoingInvoicePropertiesExtender(string number, DateTime date, string companyName, string companyNameWithLegalAddres, string development, string orgDevelopment, string receiver, string comment)
      : base(number, date, companyName, companyNameWithLegalAddres, development, orgDevelopment, comment)
    {
      Receiver = receiver;
    }

    public string Receiver { get; private set; }
  }
}
