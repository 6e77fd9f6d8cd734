/*
 * Declares one yes-or-no test that an implementer makes against a given StringBuilder.
 */
using System.Text;

public interface IBuilderChecker
{
    bool CanAppend(StringBuilder builder);
}
