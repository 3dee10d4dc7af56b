/*
 * Declares an empty internal class with no members or behavior.
 */
namespace ApiZyInvoice
{
    class FunToken
    {
    }
}
