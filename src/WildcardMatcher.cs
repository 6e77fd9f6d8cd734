/*
 * Matches text against a pattern of '*' and '?' wildcards using raw character pointers and no
 * allocation. Also exposes the wildcard characters for fast searches.
 */
using System.Buffers;

public static class WildcardMatcher {
    public static readonly char[] WildcardChars = ['*', '?'];
    public static readonly SearchValues<char> WildcardSearchValues = SearchValues.Create(new[] { '*', '?' });

    internal static unsafe bool MatchWildcard(char* pattern, int patternLength, char* text, int textLength, bool singleSkipsDot) {
        if (patternLength == 0)
            return false;
        int patternIndex = 0;
        int textIndex = 0;
        // The pattern is handled as segments between runs of '*'. Each segment must match at
        // textIndex, and a segment that follows '*' slides one character right after each failed
        // try.
        while (true) {
            bool afterStar = false;
            if (pattern[patternIndex] == '*') {
                afterStar = true;
                do {
                    patternIndex++;
                } while (patternIndex < patternLength && pattern[patternIndex] == '*');
            }
            int segmentLength;
            while (true) {
                int position = 0;
                bool mismatch = false;
                for (segmentLength = 0; patternIndex + segmentLength < patternLength && pattern[patternIndex + segmentLength] != '*'; segmentLength++) {
                    position = textIndex + segmentLength;
                    // Running out of text inside a segment is final, since sliding further right
                    // would only leave less text.
                    if (position == textLength)
                        return false;
                    char expected = pattern[patternIndex + segmentLength];
                    // '?' matches any single character, except '.' when singleSkipsDot is set.
                    if (expected != text[position] && (expected != '?' || singleSkipsDot && text[position] == '.')) {
                        mismatch = true;
                        break;
                    }
                }
                if (mismatch) {
                    if (!afterStar)
                        return false;
                    textIndex++;
                    if (position != textLength)
                        continue;
                    return false;
                }
                if (patternIndex + segmentLength < patternLength && pattern[patternIndex + segmentLength] == '*')
                    break;
                // The last segment must end exactly at the end of the text; after a '*' it keeps
                // sliding. For example, "a*c" on "abc" fails at 'b', shifts right, and matches 'c'
                // at index 2.
                if (textIndex + segmentLength == textLength)
                    return true;
                if (segmentLength != 0 && pattern[patternIndex + segmentLength - 1] == '*')
                    return true;
                if (!afterStar)
                    return false;
                textIndex++;
            }
            textIndex += segmentLength;
            patternIndex += segmentLength;
        }
    }
}
