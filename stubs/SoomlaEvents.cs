// Stand-in for the Soomla store plug-in's events namespace: the scripts only name it in `using`
// lines, so an empty namespace is all it needs.
namespace SoomlaEvents
{
}
