/*
 * Holds header values for a printed document: number, date, company names, two development strings
 * and a comment. Every value is set once through the constructor and has a private setter, so
 * callers cannot change it afterwards. The constructor takes comment last, after the two
 * development strings.
 */
using System;

namespace Brarovo.PluginInterfaces.PrintTemplate
{
  public class DocumentPropertiesExtender
  {
    public DocumentPropertiesExtender(string number, DateTime date, string companyName, string companyNameWithLegalAddres, string development, string orgDevelopment, string comment)
    {
      DocumentNumder = number;
      DocumentDate = date;
      Comment = comment;
      CompanyName = companyName;
      CompanyNameWithLegalAddres = companyNameWithLegalAddres;
      Development = development;
      OrgDevelopment = orgDevelopment;
    }

    public string DocumentNumder { get; private set; }

    public DateTime DocumentDate { get; private set; }

    public string CompanyName { get; private set; }

    public string CompanyNameWithLegalAddres { get; private set; }

    public string OrgDevelopment { get; private set; }

    public string Development { get; private set; }

    public string Comment { get; private set; }
  }
}
