/*
 * Logs every ordering of str's characters at start by swapping each remaining position into place
 * and recursing, so repeated characters give repeated lines and an empty string logs nothing.
 */
using UnityEngine;

public class Permutations : MonoBehaviour
{
    public string str;
    void Start()
    {
        int n = str.Length;
        permute(str, 0, n - 1);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void permute(string str, int l, int r)
    {

        if (l == r)
        {

            Debug.Log(str);
            return;
        }

        else
        {
            for (int i = l; i <= r; i++)
            {
                // For "ab", i equal to 0 logs "ab", then i equal to 1 logs "ba", and the swap back
                // restores "ab" for the next pass.
                str = swap(str, l, i);
                permute(str, l + 1, r);
                str = swap(str, l, i);
            }
        }
    }

    public string swap(string a, int i, int j)
    {
        char[] charArray = a.ToCharArray();
        char temp = charArray[i];
        charArray[i] = charArray[j];
        charArray[j] = temp;
        return new string(charArray);
    }

}
