/*
 * Declares Colectors, a class with no members and no behaviour.
 */
namespace PriceChecker
{
  class Colectors
  {
  }
}
