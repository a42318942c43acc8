/*
 * Declares an empty class with no fields or methods.
 */
namespace DentedPixel {
public class LeanDummy
{
}
}
