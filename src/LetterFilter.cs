/*
 * Classifies single characters as vowels or consonants and filters strings down to one class; each
 * Keep method trims its input and then tests every remaining character with the matching
 * predicate, keeping order and case.
 */
using System;
using System.Linq;

internal class LetterFilter
{
    public static bool IsVowel(char letter)
    {
        bool result;
        // Lowercasing with the invariant culture lets 'E' and 'e' take the same branch; y counts
        // as a vowel here.
        switch (char.ToLowerInvariant(letter))
        {
            case 'a':
            case 'e':
            case 'i':
            case 'o':
            case 'u':
            case 'y':
                result = true;
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    public static bool IsConsonant(char letter)
    {
        bool result;
        switch (char.ToLowerInvariant(letter))
        {
            case 'a':
            case 'e':
            case 'i':
            case 'o':
            case 'u':
            case 'y':
                result = false;
                break;
            default:
                // Anything outside the six vowels is a consonant only if char.IsLetter accepts it,
                // so digits, spaces and punctuation give false while letters outside a-z give
                // true.
                result = char.IsLetter(letter);
                break;
        }
        return result;
    }

    public static string KeepVowels(string input)
    {
        // Example: "  Hello, Yes " trims to "Hello, Yes" and yields "eoYe"; a null input throws at
        // Trim.
        string text = input.Trim();
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        int first = 1;
        int length = text.Length;
        for (int i = first; i <= length; i++)
        {
            bool isVowel = LetterFilter.IsVowel(text[i - 1]);
            if (isVowel)
            {
                stringBuilder.Append(text[i - 1]);
            }
        }
        return stringBuilder.ToString();
    }

    public static string KeepConsonants(string input)
    {
        string text = input.Trim();
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        int first = 1;
        int length = text.Length;
        for (int i = first; i <= length; i++)
        {
            bool isConsonant = LetterFilter.IsConsonant(text[i - 1]);
            if (isConsonant)
            {
                stringBuilder.Append(text[i - 1]);
            }
        }
        return stringBuilder.ToString();
    }
}
