/*
 * Reduces numbers to numerology values by repeated decimal digit summing, optionally stopping at
 * configured master numbers, and maps lowercase letters to values under a Pythagorean or Chaldean
 * table. LetterValues produces an array that ReduceArraySum can total and reduce. Both reduce
 * methods first call LoadMasterNumbers, which fills the shared static masterNumbers array from the
 * NumerologyMasterNumbers setting once, and again only when a reload is requested.
 */
using System;

internal class NumerologyCalculator2
{
    private static int[] masterNumbers = null;
    public static void LoadMasterNumbers(bool reload = false)
    {
        bool mustLoad = masterNumbers == null || reload;
        if (mustLoad)
        {
            // The setting is split on commas with empty entries kept; int.TryParse leaves 0 in any
            // slot whose text does not parse, so "11,,22" loads {11, 0, 22}.
            string[] parts = AppSettings2.AppSettings.NumerologyMasterNumbers.Split(',', StringSplitOptions.None);
            masterNumbers = new int[parts.Length];
            int first = 0;
            int last = parts.Length - 1;
            for (int i = first; i <= last; i++)
            {
                int value;
                int.TryParse(parts[i], out value);
                masterNumbers[i] = value;
            }
        }
    }

    /// <summary>
    /// Totals the values and returns the total when it lies in [min, max] or, with allowMaster,
    /// when it is a master number; otherwise sums its digits repeatedly and stops at the first
    /// digit sum that is in range or a master. Example with the defaults: {5, 7, 9} totals 21,
    /// which reduces to 3.
    /// </summary>
    public static int ReduceArraySum(int[] values, bool allowMaster = false, int min = 1, int max = 9)
    {
        LoadMasterNumbers(false);
        int sum = 0;
        int digitSum = 0;
        int last = values.Length - 1;
        for (int i = 0; i <= last; i++)
        {
            sum += values[i];
        }
        bool inRange = sum >= min && sum <= max;
        int result;
        if (inRange)
        {
            result = sum;
        }
        else
        {
            bool isMaster = allowMaster && Array.IndexOf<int>(masterNumbers, sum) > -1;
            if (isMaster)
            {
                result = sum;
            }
            else
            {
                string text = sum.ToString();
                bool hasManyDigits = text.Length > 1;
                // A single-digit total that failed the range test, such as 0 with min 1, is
                // returned unchanged.
                if (hasManyDigits)
                {
                    while (text.Length > 1)
                    {
                        digitSum = 0;
                        int length = text.Length;
                        for (int j = 1; j <= length; j++)
                        {
                            digitSum += MathUtil.ParseInt(text[j - 1].ToString(), 0, 10, false);
                        }
                        bool digitSumInRange = digitSum >= min && digitSum <= max;
                        if (digitSumInRange)
                        {
                            return digitSum;
                        }
                        bool digitSumIsMaster = allowMaster && Array.IndexOf<int>(masterNumbers, digitSum) > -1;
                        if (digitSumIsMaster)
                        {
                            return digitSum;
                        }
                        text = digitSum.ToString();
                    }
                    // Reached only when every digit sum failed both tests and a single digit
                    // remains, so the result can lie outside the range: with max 5, a total of 17
                    // reduces to 8 and 8 is returned.
                    result = digitSum;
                }
                else
                {
                    result = sum;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike ReduceArraySum, a multi-digit number is not itself checked against the range or
    /// master list; only its successive digit sums are, so 22 becomes 4 even when 22 is a listed
    /// master. Example: 1987 sums to 25, then to 7.
    /// </summary>
    public static int ReduceNumber(long number, bool allowMaster = false, int min = 1, int max = 9)
    {
        LoadMasterNumbers(false);
        int digitSum = 0;
        string text = number.ToString();
        bool hasManyDigits = text.Length > 1;
        int result;
        if (hasManyDigits)
        {
            while (text.Length > 1)
            {
                digitSum = 0;
                int length = text.Length;
                for (int i = 1; i <= length; i++)
                {
                    digitSum += MathUtil.ParseInt(text[i - 1].ToString(), 0, 10, false);
                }
                bool inRange = digitSum >= min & digitSum <= max;
                if (inRange)
                {
                    result = digitSum;
                    return result;
                }
                bool isMaster = allowMaster && Array.IndexOf<int>(masterNumbers, digitSum) > -1;
                if (isMaster)
                {
                    result = digitSum;
                    return result;
                }
                text = digitSum.ToString();
            }
            result = digitSum;
        }
        else
        {
            // A single-digit input, including one below min, is returned as is without any master
            // check.
            result = (int)number;
        }
        return result;
    }

    /// <summary>
    /// Only lowercase a-z letters are matched, so uppercase letters, digits and other characters
    /// give 0, as does any system other than the two handled.
    /// </summary>
    public static int LetterValue(char letter, Choice3 system = Choice3.Pythagorean)
    {
        int result;
        switch (system)
        {
            case Choice3.Pythagorean:
                // Pythagorean values cycle 1 to 9 through the alphabet: a=1 to i=9, j=1 to r=9,
                // then s=1 to z=8.
                switch (letter)
                {
                    case 'a':
                    case 'j':
                    case 's':
                        result = 1;
                        break;
                    case 'b':
                    case 'k':
                    case 't':
                        result = 2;
                        break;
                    case 'c':
                    case 'l':
                    case 'u':
                        result = 3;
                        break;
                    case 'd':
                    case 'm':
                    case 'v':
                        result = 4;
                        break;
                    case 'e':
                    case 'n':
                    case 'w':
                        result = 5;
                        break;
                    case 'f':
                    case 'o':
                    case 'x':
                        result = 6;
                        break;
                    case 'g':
                    case 'p':
                    case 'y':
                        result = 7;
                        break;
                    case 'h':
                    case 'q':
                    case 'z':
                        result = 8;
                        break;
                    case 'i':
                    case 'r':
                        result = 9;
                        break;
                    default:
                        return 0;
                }
                break;
            case Choice3.Chaldean:
                // The Chaldean table gives no letter the value 9, so every letter value here is 1
                // to 8.
                switch (letter)
                {
                    case 'a':
                    case 'i':
                    case 'j':
                    case 'q':
                    case 'y':
                        result = 1;
                        break;
                    case 'b':
                    case 'k':
                    case 'r':
                        result = 2;
                        break;
                    case 'c':
                    case 'l':
                    case 's':
                    case 'g':
                        result = 3;
                        break;
                    case 'd':
                    case 'm':
                    case 't':
                        result = 4;
                        break;
                    case 'e':
                    case 'h':
                    case 'n':
                    case 'x':
                        result = 5;
                        break;
                    case 'u':
                    case 'v':
                    case 'w':
                        result = 6;
                        break;
                    case 'f':
                    case 'p':
                        result = 8;
                        break;
                    case 'o':
                    case 'z':
                        result = 7;
                        break;
                    default:
                        return 0;
                }
                break;
            default:
                return 0;
        }
        return result;
    }

    /// <summary>
    /// Returns one value per character at the same index, without lowercasing; for example "abc"
    /// under Pythagorean gives {1, 2, 3}, which ReduceArraySum totals to 6.
    /// </summary>
    public static int[] LetterValues(string text, Choice3 system)
    {
        int[] values = new int[text.Length];
        int first = 1;
        int length = text.Length;
        for (int i = first; i <= length; i++)
        {
            values[i - 1] = NumerologyCalculator2.LetterValue(text[i - 1], system);
        }
        return values;
    }
}
