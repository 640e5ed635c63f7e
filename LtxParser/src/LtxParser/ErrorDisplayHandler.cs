/*
 * Declares the callback type that receives error text for display.
 */
namespace LtxParser
{
	delegate void ErrorDisplayHandler(string errorMessage);
}
