// Imported by HoverTooltips; nothing in it is used.
namespace KJLib
{
}
