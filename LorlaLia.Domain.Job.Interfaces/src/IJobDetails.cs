/*
 * Settable job details: a required date and free-text notes, plus the code, reference, quote and
 * invoice numbers, all as strings.
 */
using System;

namespace LorlaLia.Domain.Job.Interfaces
{
    
    public interface IJobDetails
    {
        DateTime DateRequired { get; set; }
        string Notes { get; set; }
        string Code { get; set; }
        string Reference { get; set; }
        string QuoteNumber { get; set; }
        string InvoiceNumber { get; set; }
    }
}
