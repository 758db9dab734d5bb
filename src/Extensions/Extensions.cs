// The namespace the merchant and shop packet files import; its helpers are written where their types are.
namespace Extensions
{
}
