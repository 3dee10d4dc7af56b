/*
 * Internal class with no members, visible only inside this assembly.
 */
using Newtonsoft.Json;

namespace ApiBwInvoice.Model
{
    internal class InvoiceQueryRequest
    {
    }
}
