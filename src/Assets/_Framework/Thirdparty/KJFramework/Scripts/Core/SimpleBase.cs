// Imported by VUnit; nothing in it is used.
namespace SimpleBase
{
}
