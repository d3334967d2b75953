/*
 * Builds the printer commands that draw a price as a row of bitmap glyphs followed by one
 * separator graphic, and returns them as a single string. WstawCene walks the price text twice.
 * The first pass adds up a width in dots so the price can be right-aligned against width_dots. The
 * second pass emits one positioned graphic field per character and moves the x position forward
 * after each one. Parametry.BTNowyFormatEtykiet, rozdzielczosc, small and rozmiarEtykiety choose
 * the glyph tables, widths and vertical offsets. The x position left after the second pass decides
 * where the separator goes, so the passes and the separator step must run in this order.
 */
namespace PriceChecker
{
    using System;

    internal partial class Common
    {      
        /// <summary>
        /// Wstawia cene do zdrukalku
        /// </summary>
        /// <returns>String</returns>
        private string WstawCene(string cena, int rozdzielczosc, int width_dots, int y_mm, bool small, enumRozmiarEtykiety rozmiarEtykiety)
        {
            #region Deklaracje

            // Every command is appended here and the string is returned unchanged. Because it
            // starts empty, an empty cena skips both loops and the result holds only the separator
            // line.
            string etykieta = "";
            // szerokosc_cyfry is the unit for every width, margin, gap and y offset in the method.
            // It is 8 for rozdzielczosc 200 and 12 for 300. Any other value keeps the initial 12.
            int szerokosc_cyfry = 12;
            if (rozdzielczosc == 200) szerokosc_cyfry = 8;
            if (rozdzielczosc == 300) szerokosc_cyfry = 12;
            // This value does not depend on resolution. Only the new-format E70x24 large layout
            // uses it, in place of szerokosc_cyfry, for characters before the '.'. At 200 dpi this
            // makes those characters wider than the decimals.
            int szerokoscPrzecinka = 12;

            // Each glyph table has 11 slots. Slots 0-9 hold the digit with that value and slot 10
            // holds the glyph for '.'. Both passes index every table the same way.
            string[] zetyLarger0 = new string[11], zetyLarger1 = new string[11], zetyLarger2 = new string[11], zetyLarger3 = new string[11];
            string[] zetySmaller = new string[11], zetySmaller300 = new string[11];



            // Widths are counted in units of szerokosc_cyfry, not in dots. The dot width of a
            // character is its table entry times the unit, or times szerokoscPrzecinka where that
            // applies.
            int[] szerokosci = new int[11], szerokosciSmaller = new int[11];



            // Each separator string is a complete graphic payload that goes after a ^GFA, command.
            // Format, resolution and small decide which one is used; the strings are passed
            // through unchanged.
            string separatorZmienny = "00512,00512,00008,:Z64:\r\neJxjYBh8gPEfSfT/vxC6Hkb/ROXD5Bn//gfTzD8hNPtHCM3/GyLP/hlC8z9Gox9CaPmDENr+IBq/EWof1D31aHx09/3H4b4BAQCp1T1m:4187";
            string separatorStaly = "00256,00256,00004,:Z64:\r\neJxjYBiEQA6I7SC0/T0GBnkgtv/HwMB8n4GBfX4DA/s8Bgb+fUAMlOcDYjkgtgOql0FTTwwAAEoPC+4=:19E7";
            string separatorDruga = "01536,01536,00012,:Z64:\r\neJztkLENgDAMBIMoXGYEj8AIGS3ZgJUyCiOkpIhiqPyORCRoga9e51div3O/3ilu8N54rgP+JD+LsPHKp5NX8NXyG3n8S8KSdODVW04N3Dc2Pug7XKPuz3vH1Yd9gS+4NxTsEwv6iVvHNS+buSsjL7njuDcpJ0mmH2f4dT806JMG/Y/yvz6uA6zMcwY=:29DB";
            string separatorTrzecia = "00512,00512,00008,:Z64:\r\neJxjYBhCwL4BQss3oPLtUeSZ/8tD6f1gmv2/PQqfwV7+AISG6q+3h/Dr6htQ6H9Q+T9Q+geEZvwDMZ8Rymf+ALEfSEPs+4DdfnY4H+b+QQAAD68mhQ==:509B";
            // These margins are also in units of szerokosc_cyfry. The left margin pads the
            // measured width of a large price and the right margin pads a small one.
            // separatorMargin is applied three times when the start x is computed, which is 48
            // dots at 200 dpi.
            int marginesCenaLeft = 3;
            int marginesCenaRight = 2;
            int separatorMargin = 2;

            // These values turn into per-character gaps in dots. With a unit of 8, the smaller
            // factor gives (int)(0.5*8)=4 and the larger gives 8. With a unit of 12 they give 6
            // and 12. The old E70x24 path multiplies the larger factor by itself, which still
            // equals 1.
            decimal przecinekMarginesKorektaLarger = 1;
            decimal przecinekMarginesKorektaSmaller = (decimal)0.5;

            // zetyLarger0 serves three cases: new-format E70x24 decimals, new-format E52x30
            // integer digits (including the '.'), and old-format E70x24 at 200 dpi.
            zetyLarger0[0] = "01920,01920,00012,:Z64:\r\neJztkzEOgzAQBA+5cOkn+Cl5mnman5InpKSwvMkBd76AUCRIg+StRsvia3aJurquKdbGwFPQA0UjgIYSgFHj+sPA/FrYMU/6jD4Utlz3HJkhXINhL4cfKAc8OeE0+/mUn2Y/X853/17+v/pw3M8ShD89j9Lt8NX5xnYX3rAzO7Jbsxsky7zZTO3AinxAdz20OH8Yqeu33sqaqSc=:9E3D";
            zetyLarger0[1] = "01280,01280,00008,:Z64:\r\neJztzrENgDAMBMAgCpcegVE8WhiNzZ7gd6TgkipCcfM6faR8KetmOcHpqbgiaQtbGPQGWsIatnCl2zN3q92V3kF7DhZ8659Z7//7niNZk/P+bln9lP2v7gZnOfX1:78E6";
            zetyLarger0[2] = "01920,01920,00012,:Z64:\r\neJztkjEOgzAQBEEuXPoJfgpPM0/jKX6CSwrkCxBY70U4QYnSeavR6oDRHV3X0vJbwgw0IuPJXiRhRGQ5sJc1zMcDduOJOD7ZbZyIZ7weLx2oD6qfB8lnn3zh6Ki3p9D6UXAgFsVTpVfsaN5d99GrPmOee/jvSoV1v4ClyrhST2yILR3MYv+aHbHHvXYei5pi0iwsRb+va6I3Wu1S02n+qBaUWm2blzovG0zEULA3dHxlU/q45X+Wd5xvzPxxvuWbPAAxfk59:313E";
            zetyLarger0[3] = "01920,01920,00012,:Z64:\r\neJztk0EOhCAMRWtcsOQIHIWjydE4ikdw2YWhM4CUb2acaJylXb38/DTw2xI99dS9ElG0IkvjSSR1i0ioaDJHtYvMlV3mBXQGfa3sgafMCfQEujROtvNqOrNpD6p62J7J416PTQc/X/Rf618jOuKGZIEdsO+hT5pVYQbWIfVZFJ1Anw/82CcdsIBfeRD4iwd2wHb/3wgctu6Muf3IM37TT/j/3/9z31Q/6Q9baGy7nnTuHnYe2cFdIFu4IwM8wt0NcI8Ed1rGG0gb6dgNrMn7FfTUiXoBMJqClg==:25A0";
            zetyLarger0[4] = "01920,01920,00012,:Z64:\r\neJzt00EOgjAUBFB+umDJEXqUHq0SL6Y3wXgB3GFAvlpgOjUQNRrjgllNXmfTJs2yNWu+F1Wtxiq3Xj9xQ55/4AV5seD2BbfkjtyRe/aW/BLdkyu5nuFy7/CW/AQPvZquHt3oEZ4nfiA/wPNkv4cXWsJt4lvyEm6TvcCdGrhj7wXuyX0f976PrrTXjrzDXshFG5lzow32JmwmD9kMzxCye/Sl/sv9cDS+Q/gwNfVZ/4f9mvdzBZLNfi0=:A03E";
            zetyLarger0[5] = "01920,01920,00012,:Z64:\r\neJztk80NwyAMRlNx4MgIjMJoyWgdhREq9YLUCJefGD6a0CpSpF7w6enJgA1mmkaMuCoMhVgzz8DJ+47/S/6j1DwDX+U/WK4139BSfEkLQOSYn1Dnq+2LvnPqdzsg+zvwkfeq+lVW74AbL/recsslJ3Px8ry3R/5w/1xPZoJ6sM69Z2686Ofv+z17P7i/6eSbJge9F/xe4a0Vew3vq2EeVIcl/BcJ/+IW2QHzGMehsRtrqtcvyzZpAc95PG2ZRvyON01WjMQ=:4887";
            zetyLarger0[6] = "01920,01920,00012,:Z64:\r\neJztlD0OgzAMhYkYMuYIHIWjmaP1KDkCI5Vo3BDHP5BmapdKePr09JwoD5thuOuu7yrgIoy4MXpEVAuKCTKvYpcGd/BOPB6c9Bg+yHJomC6YCj+Yg+rJsz7jnq+IzE71zbEORY+Nn/S1418rbz2/JAX8WPJ/1C9+n9QvoWcdOM/slzwBX5In4FPyLDqyX3MDk1uP50bnN6Zg2Hdy85rPz/L8C//c91/yaXMj5vzTeJ5t4nCeeTzrS2G7O3a/LDuzj3Y3y4ePlSc5nporHs06ufafcFe/3okdq1k=:9386";
            zetyLarger0[7] = "01280,01280,00008,:Z64:\r\neJztkMENgCAMRTEcODICozgajOYojsCRgwFRC0Jb48nEGP/l5bUkpF+IP6+ITDlBCLVxAcd8YJ9jKkPnI+Gxt8QDcs8ypRnY+UAdc2qpgPkCB+xcne/cBffvNGGE83k31SOcW9jXROvh3aL6UqVvydRT5mxdkvKuHtY1OOa3sgKZwPst:32B9";
            zetyLarger0[8] = "01920,01920,00012,:Z64:\r\neJztk0sOwyAMRIlYZMkROApHI0fjKDlCl1kgXEL5TIqsBqVLvHqajuwwdoWYNetZaaq4EB2FFVH9wUTeMtvIe+aI9PqgPNkD50Yr6GdLCmUq1QEKWF84qDLYUFgbe4YPWdgm3XWeq/5/P/c9GnSd3lLfqy85hD63FfKUkHnK32W2sCNqO0I/7kXd2ItJXN7b2MBe7uRjk+4YfdTP6Xun06B/dC5/D5wf74pU01u2d/4X3J3gfpfvO9kzG7gZVdukRr5wNG1i1u96A3qfqAs=:9DDC";
            zetyLarger0[9] = "01920,01920,00012,:Z64:\r\neJztk8ENwyAMRUEccmQERslopJt1lEpdIL2lUsqvUbAxTSKl6qlSfPp6ODb82MacccZvESDSAhPrDpCDnvRQdCR9K5okxkW6rOe1zmW4kM8ycdcPXhos/MptPfOI1FWeHF8iYnaVz5rbNkfzseRPdotHTH+ev/fehneVaz+hOKA4tnhQPOxwrzgVfzGnpk/mdMmHDFPEXYYs4FKHrP7T5ZORtdvhm/nH/RT9Vb72uW/mM/s8sD8yz+v5HxQ37Furkzxcds1mzQusdrPZ2aB22UuZ1jU6MGcciDeL5rAv:16DD";
            zetyLarger0[10] = "01280,01280,00008,:Z64:\r\neJxjYBgFo2AUDH7w/x+YYoTS6Hx0mpB6cvnDDAAAtMsh1w==:40A2";
            // Large digits are 6 units wide, except 1 at 4 units and 7 at 5 units; the '.' is 2
            // units. At 200 dpi a '0' therefore takes 48 dots.
            szerokosci[0] = 6;
            szerokosci[1] = 4;
            szerokosci[2] = 6;
            szerokosci[3] = 6;
            szerokosci[4] = 6;
            szerokosci[5] = 6;
            szerokosci[6] = 6;
            szerokosci[7] = 5;
            szerokosci[8] = 6;
            szerokosci[9] = 6;
            szerokosci[10] = 2;
            // In the new format the '.' narrows to 1 unit. Both passes read this table, so the
            // change moves the measured width and the drawing advance alike: 8 dots instead of 16
            // at 200 dpi.
            if (Parametry.BTNowyFormatEtykiet) szerokosci[10] = 1;
            // The new format uses these small glyphs at every resolution. The old format uses them
            // only at 200 dpi; at 300 dpi it switches to zetySmaller300.
            zetySmaller[0] = "00256,00256,00004,:Z64:\r\neJxjYKARqGdgYPx/gIH9/wMg/sHAD8Ty3/8w8D/+wyBPRQw27/MfsPnsYPwBbC9DfQNRzgQAAEA+uQ==:738E";
            zetySmaller[1] = "00256,00256,00004,:Z64:\r\neJxjYKARsAPieiD+x8DA+J+BgR9I1wNpeySaGUgzQuVhNAMVaWIAAElRISs=:97B8";
            zetySmaller[2] = "00256,00256,00004,:Z64:\r\neJxjYKAR+MfAwP7/ABA/YJD//4GBH4jlj39gsG/+wSB/+AeEPv6Hwb79B1icgR+I5UH0AwhtD6TrDwBxAwPDfxBmYGAEYmagucx/gPgH0Pw/CG0gO0DYHokmBgAAyvswyg==:9385";
            zetySmaller[3] = "00256,00256,00004,:Z64:\r\neJxjYKANYPzPwMD+/wAD//8HDPL/PwDxDwb54z8Y7I9D6cMg+g9Q0Q8g/sDAAFTHUH8AiEE0iA8U54fIg9SB1NdDaRBfHoX+AbTnB9gedqA5zEB7Gf4T504Ael84ew==:1745";
            zetySmaller[4] = "00256,00256,00004,:Z64:\r\neJxjYKAR+P8AiD+AaUYgzQilmYE0M4h+/4CB/f4HBvbzEJq//wEDP5SWl//AIM8Poe2AtD2Urv//h8H+/w8MmgEozwCUx6CJAACqEzZs:ACE0";
            zetySmaller[5] = "00256,00256,00004,:Z64:\r\neJxjYKAN4P//g0H+/x8oDcUHGBjkHzBAaBA+foBB/v0HhDxQvfxjID4IoRmYQfgfAwMjhA2We/wPLg/C/CD6M8QefqB+9v8fGJiBmKG+gSh3AgB0/Th2:0EA5";
            zetySmaller[6] = "00256,00256,00004,:Z64:\r\neJxjYKARqG9gYPz/gIH9/wcg/sHAD8Ty3/8wyD8G4oNQ+gEDBB8/wCD//gOD/H+gGEjdf6g8GP9DqMfC5wfRn/+AzecH6gPZxwjEIPuJAQBXHT1N:8AB8";
            zetySmaller[7] = "00256,00256,00004,:Z64:\r\neJxjYKANsP/fwFD/H5VmqAdJMKDSdVD6HxD/h9CM/6D0HwRm/gHEUJodiWb/gYQ/MDDww/AD4twJABY5H/U=:8512";
            zetySmaller[8] = "00256,00256,00004,:Z64:\r\neJxjYKAR+M/AwP7/ABA/YJD//4GB//8PBvnnfxjkHwPp4z8gNJDPD+XzP/4AVPuBgfl/A5gGq/8PVP8cJA+kD0No+8eofIg5P6DqP4DtYwbaC7KfGAAAyXE91Q==:DB3D";
            zetySmaller[9] = "00256,00256,00004,:Z64:\r\neJxjYKAR+M/AwPz/AQP7/w8M/P9/gLH89z8M8o+B+CCUBuN/mPyHUPb/P0B9/xj4//5hYP79h4Hx8x+gof8YGBgR6vlB9Oc/cDtA9jH/PwC2nxgAANVbPW8=:78E1";
            zetySmaller[10] = "00256,00256,00004,:Z64:\r\neJxjYBjawB4J16PxiQEAZ5QB+g==:F12D";
            // Every small digit is 2 units wide and the '.' is 1 unit. At 200 dpi that is 16 and 8
            // dots, before the per-character gap is added.
            szerokosciSmaller[0] = 2;
            szerokosciSmaller[1] = 2;
            szerokosciSmaller[2] = 2;
            szerokosciSmaller[3] = 2;
            szerokosciSmaller[4] = 2;
            szerokosciSmaller[5] = 2;
            szerokosciSmaller[6] = 2;
            szerokosciSmaller[7] = 2;
            szerokosciSmaller[8] = 2;
            szerokosciSmaller[9] = 2;
            szerokosciSmaller[10] = 1;
            // zetyLarger2 draws the decimals after '.' in the new-format E52x30 layout. It also
            // draws every character of an old-format E52x30 price at 200 dpi.
            zetyLarger2[0] = "01280,01280,00008,:Z64:\r\neJztkjESgCAMBGEoLH2CT/Fp8DT9CU+wtHA8wxlUGqWy4pqdTBKYyZ0xTX8JgRiwkSOQYAFMQieMwk64CHvhynFwIXFXguuR9Ji1Dkg/eEx8kAxPXn1/9ssarX69j/+4733/ufAn+9Wrf5md+pvp1HerOZCHzsAMHE/5ifVZa6rTAT41OyQ=:6F69";
            zetyLarger2[1] = "01280,01280,00008,:Z64:\r\neJztzbERgDAMA8BwLlJmJI/mVRmBDUQSiQLuoCOV1fheKlxKZnXi4MU+zwba5Co32WXQBrrJQfd6uuJuw/d+eRT8F/oXD/uLPfcle+aHnNmMrOM=:4571";
            zetyLarger2[2] = "01280,01280,00008,:Z64:\r\neJzt0TEOgzAMBVCsDB1zhBwlRwOJi3EUjtCRAeXXcexArXZBaicspCcrwp+YYbjrTxXQHPEUgVIhAO0YmNjIricTW1/I7CavA7s4qySikAwE1FKfOp4koPfF9f2c3HnQPpx7roczSv5h6m5idtoCRrlf/WJbyKoLWXQhk1NjoXHFxe0aY36LM5dPcTbe39bfLur4pONzjzHbf8K7dLW/6xf1AsbU4kA=:1701";
            zetyLarger2[3] = "01280,01280,00008,:Z64:\r\neJztkjEOgzAMRYMyMHKEHKVHS46W3oTegDFDxa9j/xSUVkKiUie8PD1MjB3j3BV/ihFZGbFWeABJH0MTk3ARBmER3sgofNJXOoTAg36nJzJvntygnt7uOv+ez595K1kxaH11t3dvg43Wbx2w0Bd66rx077fzaBekdQMP+u37uesnH/R/Pn/osbu/to8o+8FuX21/gZy410bP/UtDmG06Gy/YtUhi7n+pK36NF3LRJGc=:763D";
            zetyLarger2[4] = "01280,01280,00008,:Z64:\r\neJzt0bENgCAQhWEJBSUjMAqj6SauwiY6AqWF8YzwIN4lxJiola/58xU0R9f9+3iGKJ5rRV3DpV60b7iUeBVN8MSsaEzVsIYNOdgxmy3XwhZ2m/CKLrke9nAvLUqRVVXPMK+uDeixgA7H1W/56n36mHTP1/vv+e1diPsz:0C6D";
            zetyLarger2[5] = "01280,01280,00008,:Z64:\r\neJztkTEOwjAMRVMxMPYIOUqPliAOho+SI8DGgPjEv04bIqhQVTHVy9OTW9f+dW6v/1YA8Gz4yBwaX+q/M9rctTxh5BmJ9LiSF9y/7KMvwEiP5lH9BohSzIWepXiYXGbnyLKSfORPfczzjdX3YuPL/VDv1+5PVj5M9yaMnujecvKWX/He/Gj5HjI17y5T89cfznM9H9fzkttr43oBL4gYLg==:1153";
            zetyLarger2[6] = "01280,01280,00008,:Z64:\r\neJztkrsNwzAMRJUqpUfwKBqN2sSrqPMY4QgpXQS5UBQJMR8ECGCkMgs9nM6yzyJTOupfhatiApQZYN2GGifhJjwLb8a7cBaiHwOK6dqOs2pCpa5LbnQtS24fGLoMzU9+T9deloZ+pfjU9ap5IdxUXzQvsGhesrxkecny4k0zYl7EvPxJl5982tP/fn92//4cU+zPbP89RYb+er+9/z4PbT5qnBefn6N2rAdepy7C:3E44";
            zetyLarger2[7] = "01280,01280,00008,:Z64:\r\neJzt0DEOgCAMheESBkaPwFE8mh7No3gERwciNlJqWm2ig050+fMlDOQBtPv1QsbDesz2wP7l+2q8wwCO7Nilnp3IiX5oeRUO7NKOu4hG07NwJPeXTqKD2VE4k1Udz1Nnua9X81UHNZ81l+45j3RU81lztfvidjjnqv8=:D6AD";
            zetyLarger2[8] = "01280,01280,00008,:Z64:\r\neJztkjESwiAQReOkoMwROApHW46GN4k30M7C4busn0gwauNYZZs3nz/D7ocdhr3+VAfMRg8YBYh2DJyVo/KqdMqbciJ9w6wMShhPRsGROtmFUpjI2DK+99MXP5b7Y6eT9fXs73We3MzrmGdkvgGPvI56ot/nkyUf2O/y7Lc9rxSNV02u/ZX+7AvfYfN+KX6jQ/d+ATPnbvIwJ5g/N/9d/7/uQ92PZV/q/uz1w7oD4HE3qQ==:0C01";
            zetyLarger2[9] = "01280,01280,00008,:Z64:\r\neJztkjEKwzAMRV0ydOwRfBQdzb5ZfRQdIWOG4l9ZlkjjQEKhdIqWx0NRwPoK4ap/FVgRAWUCsuAGYBZOwkV4F76ED2Htn+uAkxpz46xM4ITSvFD3op6a86fn1Xnfx1Gf932c9M/mx/7qbC7vU0JJxtGjUfb1bJT96fyEqv8LWNRDZLIEkvHQv9qP7j/TNg+2nHpeY46er+ft+fs9+H3IQN3cz1U/rDe1XizG:BE9E";
            zetyLarger2[10] = "00640,00640,00004,:Z64:\r\neJxjYBgFgxYw/v9AFh5CAAAnqRsh:250F";
            // zetyLarger1 draws the integer part, including the '.', in the new-format E70x24
            // layout. It also draws old-format E70x24 prices at 300 dpi.
            zetyLarger1[0] = "03072,03072,00012,:Z64:\r\neJztlDEOwjAMRVMxMPYIPUqO1hwNbsIROmZA+WA7dtxSocIGiofq6dW10yE/hF69en1SI27GAJqGvYhPvrcWIDEOzBdrBxbmiTnbp0BhnpnRxsigoTINOlWmzecdXjY8Vs62Vk4aK5fqr84n5+lM6ulRHEO4KHPrZCw+OZbf8t76X/y7/nTMo/vuf9DP33ji4/fL39ldH9fMOaDs80FzgxjOo3qfP3sZlV2mLZt887nn83CVk9HW6mIJ4tHG61DJ3tBG1kGC/IFm+NBa6Kg59Or1D/UAiwGZZw==:E9D1";
            zetyLarger1[1] = "02048,02048,00008,:Z64:\r\neJztj0EKwCAQAy0ePPoEn+LT/LmpmkjRQ6E9Fbq5DHFW2HXOYnmWgCpiMKonMYtFHuyHGMQI+qxeyDY26EEf1TPZdWcAfWYfz41pIbZeOX7j3/7vV5Jz37m/x3qXw3Uvtm7e/Ge85Qc5Adxz8zw=:0074";
            zetyLarger1[2] = "03072,03072,00012,:Z64:\r\neJztlDGSwyAMRdGooMwROIqPRo7mo3CElCk80S4IwTe2s9k2g6o3f0A8jMbOzZo16z8lr4Y3kadxFJG7Iv2ipLakLQqZN+Ulc90QC6/aXdpmUn5kZuXSyCtvrb2oEnJQlpGXyvd2rB5snJQ3X/N8Jtc8u1DnRCpHwCV3KkqlheZ8yON+zZDzx7m0fNefem58yBly7p673IO/7/fFfL3113bIYeDV9adPwJZHyGMbDh0J5IoMTENuI+qlDVxRu8ptioPNW1U741HT9KXnBMoH/kDzSu1KMwGbzjvNC50ztXeaT2DTCQOj2h86+Lg08JkOg44HHQ8Ko9qZDn61BXRiV6i/pbKHjFfgIecvymfN+tb6ATFb7Ns=:9954";
            zetyLarger1[3] = "03072,03072,00012,:Z64:\r\neJztlD2OxCAMRkEUW+4RchSOlkh7sTkKR6BMEeGZYBu+ANkfaZqVcPX0ZBwr+Ygxs2bN+ksRBcWFiDZG90LamT9PJmafeZOTZ4XSLgeEj3qUEjDVMTxoAVb/ePE64AAcywrMI78Lf1VOhtnmHde8qFWfep+58S639p7Z3/Q3Pn3f3/kf+rv5zf5cq3wY4aGnaw96SUQeHE2NivKigZAUhNKtoXHA2R994CzVkU4jMPIJPIHH+XK43yeC38Hv4A/w+h7gwTnT6h14e8OmYVJegZscEuSNrr7y1vXnnAz7/bA/Dfz7+3+3zx0bqnluvd5H7GGmqz9M/Q8kIxFv/CGfxAJrNpA98CIcwUfwwdR/4Mkfwo+SNs6tFS4Z0cjwgzluvjxWh4Yu/qaO4QN6ex2VK3Wup5d31qz/XU/khEaj:B867";
            zetyLarger1[4] = "03072,03072,00012,:Z64:\r\neJztlLENgzAQRUEuXHoEj8JoZjRGYQRKCssXE98dHxzSBKVA/tXT0xPFgei6tra2G2YoLxW23zgWdheNOzP3A3gPXPkP/RUH6OnsU+1p73vwyKbysfJXbKF3Rx+EHSUCDtJ78J6i9kPlY+WHQ7+qD7RqTwe/aI+e3l76RXxPe595Bj9Jb8Cb4pXFW+gzj+BH6R34zJ306H3xyicf+TzqNw7A4kNOpQ+1T+UMUT1Bn88mvt84AO9+kd6AN+yZZ/F2Y+7tB5/KGdRnnqRH79kz837j4abn/PP5/KnL/6HT98g+XfhH9m1tD9wL3T7+1w==:C34D";
            zetyLarger1[5] = "03072,03072,00012,:Z64:\r\neJztlE0OgyAQRjFduPQIHIWjydHoTTyCS5sSpgIDjIikfyZNw6xeXj4GkGkZa9Wq1cc1gq85Y0SYKpkz8nB+fiF3j/wznuvoOwAVfO+P77wAMMGvDMHbO0rvb5aV9/fa91kIa8KG5HNfYniBr3hQp8boDRPRa8Jbz9/waptxhd6VzU8Ff8TiicyX+5O7dNm9DPbPfSnfxfy+Tz1/3D/n0H/v0xvt89LNW/EdK95sPM88znDIi8D4ieXo2R0Fkgfws80JDwXWhO3vqCd8Idwhz4TdOIyeFUsbS5Y2du8/xG1DU/y/SG1wsWRxgcHhsTuEwVtXa9aq1T/UAyDKZ+c=:146C";
            zetyLarger1[6] = "03072,03072,00012,:Z64:\r\neJztlMttwzAQRCX44CNLUCkqjSxN6UQl+OgDoU32y2Ecw1EugQHuxQ/j5ZLQkDNNo0aNOlMXqsGZaDe8EtFhvHwxFWVGa5qFa7T7AmknEl6Vi03n2mKMDpqNb3IYrTtwjfG6wRX0BLptKxuvwKxvuell1QPxj/ypfDhn5804BVdncn3ve77pz/rP61N8/QP4R/1P/ak23fzl/lmtED3ZGtYX85d1+5yiZ/OXdfeUdffU9dquQMcHMCGXX+gveAeWO7A9svsuR1n1+xPcB/SFnvj17nr+p/5T+qv3uFB7v43DX7ZWw+CRS1bm1g+5FJAnpc8ZzB/MJcwrzDHMN8w9zMMuJ9fYts/VFON96D1edoT4Ekt1AT75m/OlyaNGvXV9AgKHoU0=:CEB9";
            zetyLarger1[7] = "02048,02048,00008,:Z64:\r\neJztkbENwyAQRX1y4TIj3CiMRkbLKB7BJUUEIcmd/HUCgxs35jdPzwgJPU/T2Fj/XPot8p9vPulX35c3xy/ZuDPuxb3xtH9XDxVuGSRO4Mi5wLXAJfMlRH8UXPkEcsH1F7bcsJWn5ZiJDqg5QiUTcgH25sFzNtk0lztwzGUz+Z0R2ZEHSXJO4JhpTu1coZJnM3lWcJtn7Bb7AABgHCs=:4FB8";
            zetyLarger1[8] = "03072,03072,00012,:Z64:\r\neJztlEGOwyAMRYO6mOUcgaPkaElvlt6kR8gyC4SngE0+jqlUjWYxEl6gpy9DwP7xNI0YMeKT+KZD0BHRxjy/ODIvL6aCt4T0zPyVec/sM8e6VZhKrIpvzE/grR5ZdOE9X/Jkb/CheGYOzHfgiS+XXpWWUDiWpWVq9fBOJ9Hnvk5/lL8Yun6L6FyHqgtXnWvloT6JV6jzw+iL9GtT/XXM4Id42iofLw072JFyTKtDPp4prH2FXpJ7ok928AnqAfRYP1t90uh3qn5AX8WmX8xLp7/5aM3rRY+su05+0f3bfNfJd2a+xb7y7/Ot917v/2l9Sp21btX/7Ashr9DfB139IBwUe2D0mzXHtD+t/0XPzO7/gnMY53PZXDBvCMwpaWPG+T9ixL+OH55ImEY=:93EE";
            zetyLarger1[9] = "03072,03072,00012,:Z64:\r\neJztlMttQyEQRV/khZevBEqhNOggLdFBWpgO4qUXFhMzPybYKLaUjWVm46OjgYf53G1btWrVM7XjWfEDEYtpxItwujL2FkQgPhKfrB2xEkfHNBQxN2akLxyEwabkidSfbXrm/Q631QXhOnAURmFInXPkBZEK7IlHn2nJVTkpF/E7/4G7vpC/KA/9t5758X6Y97+bf/hconl0nu+D+Jzs7BCwe6riePDR+Tjxwfng/NF5utvf7OktfLE/OE+L/mRvDPwAquxPm6jKPrTBJ/XXAaB+220/7Q2D43/0f57js/d/9r7K5D5k6Q/Y33Jkbj+aA6TE0xSpe6ptnjk+l3xe6fmO+aa5BwP/ykzPwabXD3By+xz2+exzmwZo0Puc9/m/atVL1w+krp/M:F219";
            zetyLarger1[10] = "01024,01024,00004,:Z64:\r\neJxjYBgFo2DwA/b//38A8Qd+KE0L/kD7cSAAAKCGSoY=:2006";
            // The old format uses this table only for small prices at 300 dpi. The new format
            // ignores it.
            zetySmaller300[0] = "00768,00768,00008,:Z64:\r\neJxjYBjxgP0PhLb/3wCm6/8fAFGM//8/ANHM////QKbZ//8Ha+D/z/8PQstD6H8Qvvx/+f+ofP7/I0keHh5QGhZe6OEIDN8P4PCGhjM8/GHxQRcAAJlkcek=:FBBF";
            zetySmaller300[1] = "00768,00768,00008,:Z64:\r\neJxjYBgFUMD4B0IzQ2l+KC0Ppe0hNON/CM0OpeuhtD2RfIb/qOYx1KPxSaWHm366AgBsrkXE:F654";
            zetySmaller300[2] = "00768,00768,00008,:Z64:\r\neJzl0LERgCAMhWE8C0pHyCiMhqM5iiNQUuSISh5KtLCzkea7vyEB535/KKmxVAaR5XCEXiT1TiK5WkKVmLh2nrhvenaxDTmiA2ORZratc/cFE1ydLpqgtte990Vn2BrvhaGYd19j38YtRn86m+vbP5EI3/ou9/3t2QDj4GfA:3C65";
            zetySmaller300[3] = "00768,00768,00008,:Z64:\r\neJzlkDEOgCAMRTEOjByhR+FqHs2jeARGBsMX2opANHFyscvPS0v7+cb8vmgXBZYiExCKzqoW4AEHRB6vLA8JlJiTY6VEqpXR9SFMw3yZ6A15vpcNCDtsyqtyGPp7x8af+9Duv7n/ikf/7rmveahqXvbS2Oab85Z/ecnfWLX/SR2TC20m:9264";
            zetySmaller300[4] = "00768,00768,00008,:Z64:\r\neJxjYBgFUMD//wOYlofS6Hx02h5K1+Pgo9P/IDTjfzQ+Ov0HQjP/gNDs6Hx0+gOE5ofS8jD+A1S+PIx/AELbQ+l6GP///38Q5/7/Tw6fgQHqL4ppegIAg9GBRQ==:0434";
            zetySmaller300[5] = "00768,00768,00008,:Z64:\r\neJztkDEOgCAMRTEOjByhR/FoejSP4hEcHbDfSD8kYBxYnOzy8vLTQuvcX1YBOG4KELs8sl+NxWPjJZfV8nlLfpZ5sZmvdJgHupgrXUN25E162PbLC0uOUL//cKn+67mH514jOfB+DtgTJyyJngf7pC7hRWwR:ACB1";
            zetySmaller300[6] = "00768,00768,00008,:Z64:\r\neJzlkTEOgCAQBDUWlvcEnuLT4Gk8iZLCsAaWu6AmJjY20kwmAfZYpun3awW5ITZ6pEYgV8zAXrkAhdvRDgikkLxACukGD93DyRnH06NLpPtE95mOnkM6y0fPE53H8p7z7x5f7h/9+n7zPpf2pf1pn9qv9a396398sg5h13rh:3ECE";
            zetySmaller300[7] = "00768,00768,00008,:Z64:\r\neJxjYBgFEGD//z+YrofSxPIZ2KE0MwE++z9UPj+Uz4/Gl/+Dg/8HlS//A+pwKN/+B3a6Hk2+/gN++j+MfoCVzwgXR+Uj6ANgmhlKs8P5DXj57FA+fQEAHH1K/A==:B4AE";
            zetySmaller300[8] = "00768,00768,00008,:Z64:\r\neJzlkTESgCAMBGEsKPOEPMWv+TSfZEnBcGokCJHGwso0OzcZcpfg3O8r5IszFiGwnfBAlDaQRiRw7phJyGC80WR0AMv8qVD9fMl15Ftb3eQq89DlevqTaiHnsbasffv+1r0fdB9Y6j6xvXe9f0ijX/qodnPceIk=:6B9C";
            zetySmaller300[9] = "00768,00768,00008,:Z64:\r\neJzlkDEOgCAMRWscGDmCR/FqbI5eidu4uulg+EJbDBqVzUWWl5eGQB/R748Jwh6eCcwJDbDyGNgSWyCoI9FiDEIjHoRd4e7B3cV9ZV5zvg+r3sk8/tPpf89cmA0mJkXy4v0gTuaWb/uU+x89tE/ulfu12jP3zb1jf31uo+/ODoBlgnQ=:4010";
            zetySmaller300[10] = "00384,00384,00004,:Z64:\r\neJxjYBgF+EH9AwYGexD+AKXRMEyePAAAeUULxw==:69A7";
            // The old format uses this table only for large E52x30 prices at 300 dpi.
            zetyLarger3[0] = "01280,01280,00008,:Z64:\r\neJztkjESgCAMBGEoLH2CT/Fp8DT9CU+wtHA8wxlUGqWy4pqdTBKYyZ0xTX8JgRiwkSOQYAFMQieMwk64CHvhynFwIXFXguuR9Ji1Dkg/eEx8kAxPXn1/9ssarX69j/+4733/ufAn+9Wrf5md+pvp1HerOZCHzsAMHE/5ifVZa6rTAT41OyQ=:6F69";
            zetyLarger3[1] = "01280,01280,00008,:Z64:\r\neJztzbERgDAMA8BwLlJmJI/mVRmBDUQSiQLuoCOV1fheKlxKZnXi4MU+zwba5Co32WXQBrrJQfd6uuJuw/d+eRT8F/oXD/uLPfcle+aHnNmMrOM=:4571";
            zetyLarger3[2] = "01280,01280,00008,:Z64:\r\neJzt0TEOgzAMBVCsDB1zhBwlRwOJi3EUjtCRAeXXcexArXZBaicspCcrwp+YYbjrTxXQHPEUgVIhAO0YmNjIricTW1/I7CavA7s4qySikAwE1FKfOp4koPfF9f2c3HnQPpx7roczSv5h6m5idtoCRrlf/WJbyKoLWXQhk1NjoXHFxe0aY36LM5dPcTbe39bfLur4pONzjzHbf8K7dLW/6xf1AsbU4kA=:1701";
            zetyLarger3[3] = "01280,01280,00008,:Z64:\r\neJztkjEOgzAMRYMyMHKEHKVHS46W3oTegDFDxa9j/xSUVkKiUie8PD1MjB3j3BV/ihFZGbFWeABJH0MTk3ARBmER3sgofNJXOoTAg36nJzJvntygnt7uOv+ez595K1kxaH11t3dvg43Wbx2w0Bd66rx077fzaBekdQMP+u37uesnH/R/Pn/osbu/to8o+8FuX21/gZy410bP/UtDmG06Gy/YtUhi7n+pK36NF3LRJGc=:763D";
            zetyLarger3[4] = "01280,01280,00008,:Z64:\r\neJzt0bENgCAQhWEJBSUjMAqj6SauwiY6AqWF8YzwIN4lxJiola/58xU0R9f9+3iGKJ5rRV3DpV60b7iUeBVN8MSsaEzVsIYNOdgxmy3XwhZ2m/CKLrke9nAvLUqRVVXPMK+uDeixgA7H1W/56n36mHTP1/vv+e1diPsz:0C6D";
            zetyLarger3[5] = "01280,01280,00008,:Z64:\r\neJztkTEOwjAMRVMxMPYIOUqPliAOho+SI8DGgPjEv04bIqhQVTHVy9OTW9f+dW6v/1YA8Gz4yBwaX+q/M9rctTxh5BmJ9LiSF9y/7KMvwEiP5lH9BohSzIWepXiYXGbnyLKSfORPfczzjdX3YuPL/VDv1+5PVj5M9yaMnujecvKWX/He/Gj5HjI17y5T89cfznM9H9fzkttr43oBL4gYLg==:1153";
            zetyLarger3[6] = "01280,01280,00008,:Z64:\r\neJztkrsNwzAMRJUqpUfwKBqN2sSrqPMY4QgpXQS5UBQJMR8ECGCkMgs9nM6yzyJTOupfhatiApQZYN2GGifhJjwLb8a7cBaiHwOK6dqOs2pCpa5LbnQtS24fGLoMzU9+T9deloZ+pfjU9ap5IdxUXzQvsGhesrxkecny4k0zYl7EvPxJl5982tP/fn92//4cU+zPbP89RYb+er+9/z4PbT5qnBefn6N2rAdepy7C:3E44";
            zetyLarger3[7] = "01280,01280,00008,:Z64:\r\neJzt0DEOgCAMheESBkaPwFE8mh7No3gERwciNlJqWm2ig050+fMlDOQBtPv1QsbDesz2wP7l+2q8wwCO7Nilnp3IiX5oeRUO7NKOu4hG07NwJPeXTqKD2VE4k1Udz1Nnua9X81UHNZ81l+45j3RU81lztfvidjjnqv8=:D6AD";
            zetyLarger3[8] = "01280,01280,00008,:Z64:\r\neJztkjESwiAQReOkoMwROApHW46GN4k30M7C4busn0gwauNYZZs3nz/D7ocdhr3+VAfMRg8YBYh2DJyVo/KqdMqbciJ9w6wMShhPRsGROtmFUpjI2DK+99MXP5b7Y6eT9fXs73We3MzrmGdkvgGPvI56ot/nkyUf2O/y7Lc9rxSNV02u/ZX+7AvfYfN+KX6jQ/d+ATPnbvIwJ5g/N/9d/7/uQ92PZV/q/uz1w7oD4HE3qQ==:0C01";
            zetyLarger3[9] = "01280,01280,00008,:Z64:\r\neJztkjEKwzAMRV0ydOwRfBQdzb5ZfRQdIWOG4l9ZlkjjQEKhdIqWx0NRwPoK4ap/FVgRAWUCsuAGYBZOwkV4F76ED2Htn+uAkxpz46xM4ITSvFD3op6a86fn1Xnfx1Gf932c9M/mx/7qbC7vU0JJxtGjUfb1bJT96fyEqv8LWNRDZLIEkvHQv9qP7j/TNg+2nHpeY46er+ft+fs9+H3IQN3cz1U/rDe1XizG:BE9E";
            zetyLarger3[10] = "00640,00640,00004,:Z64:\r\neJxjYBgFgxYw/v9AFh5CAAAnqRsh:250F";
            #endregion

            #region Cena

            #region Dlugosc ceny

            // dlugoscCeny holds the width sum from the first pass, in dots. przecinek stays true
            // until a '.' has been processed, so it splits the integer part from the decimals.
            int dlugoscCeny = 0;
            bool przecinek = true;
            char cyfraChar;
            int positionZetyY;
            char cyfraC;
            int indexC;
            int index;
            #region Nowy format etykiet

            // In the new-format width pass, a character's size depends on whether it comes before
            // or after the '.' in the E70x24 layout.
            if (Parametry.BTNowyFormatEtykiet)
            {
                foreach (char c in cena)
                {
                    cyfraChar = c;
                    index = 0;
                    // A '.' maps to slot 10, and any other character is parsed as a one-digit
                    // number. The price must therefore hold only digits and '.': a ',', space or
                    // '-' makes Convert.ToInt32 throw a FormatException.
                    if (cyfraChar == '.') index = 10;                              
                    else index = Convert.ToInt32(cyfraChar.ToString());
                    positionZetyY = 0;

                    if (small)
                    {
                        // A small character counts as its table width plus half a unit. At 200 dpi
                        // a digit is 16+4=20 dots and the '.' is 8+4=12.
                        positionZetyY = (szerokosciSmaller[index] * szerokosc_cyfry);
                        positionZetyY += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                    }
                    else
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            if (przecinek)
                            {
                                // For E52x30, integer digits are measured with szerokosc_cyfry,
                                // as in the drawing pass.
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                positionZetyY += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                            }
                            else
                            {
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                positionZetyY += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                            }
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            if (przecinek)
                            {
                                // Before the '.', E70x24 measures digits with szerokoscPrzecinka
                                // but the '.' itself with szerokosc_cyfry. At 200 dpi a '5'
                                // measures 6*12+4=76 dots and the '.' measures 1*8+4=12.
                                if (index == 10)
                                {
                                    positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                }
                                else
                                {
                                    positionZetyY = (szerokosci[index] * szerokoscPrzecinka);
                                }
                                positionZetyY += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                            }
                            else
                            {
                                // After the '.', E70x24 decimals use the ordinary unit: 6*8+4=52
                                // dots for a '5' at 200 dpi.
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                positionZetyY += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                            }
                        }

                    }
                    dlugoscCeny += positionZetyY;

                    // The flag flips only after the '.' has been measured, so the '.' is sized as
                    // part of the integer part. A second '.' changes nothing further.
                    if (cyfraChar == '.')
                    {
                        przecinek = false;
                    }
                }

            #endregion
                #region Stary format etykiet
            }
            else
            {          
                // The old-format width pass has no integer/decimal split. Small and E52x30
                // characters add half a unit each, while E70x24 characters add a full unit.
                foreach (char c in cena)
                {

                    cyfraC = c;
                    indexC = 0;
                    if (cyfraC == '.') indexC = 10;
                    else indexC = Convert.ToInt32(cyfraC.ToString());
                    int positionZetyYC = 0;

                    if (small)
                    {
                        positionZetyYC = (szerokosciSmaller[indexC] * szerokosc_cyfry);
                        positionZetyYC += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                    }
                    else
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            positionZetyYC = (szerokosci[indexC] * szerokosc_cyfry);
                            positionZetyYC += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            positionZetyYC = (szerokosci[indexC] * szerokosc_cyfry);
                            // The gap here is the larger factor squared times the unit, which is
                            // (int)(1*1*8)=8 dots at 200 dpi. An E70x24 '0' measures 48+8=56.
                            positionZetyYC += ((int)(przecinekMarginesKorektaLarger * przecinekMarginesKorektaLarger * (decimal)szerokosc_cyfry));
                        }
                    }

                    dlugoscCeny += positionZetyYC;
                   
                }
            }
            #endregion
            #endregion
            // The padding is applied once for the whole price. Large prices get 3 units (24 dots
            // at 200 dpi) and small ones get 2 units (16 dots).
            if (small)
            {
                dlugoscCeny += marginesCenaRight * szerokosc_cyfry;
            }
            else dlugoscCeny += marginesCenaLeft * szerokosc_cyfry;
            // The price is right-aligned by starting at the label width minus 6 units minus the
            // measured width. Example, new format, E52x30, 200 dpi, "12.99": 36+52+12+52+52=204,
            // plus 24 gives 228, so width_dots 416 yields 416-48-228=140. Nothing here stops the
            // result from dropping below zero when the price is wider than the label.
            int newPositionHorizontal = width_dots - 3 * (separatorMargin * szerokosc_cyfry) - dlugoscCeny;
            // This test reads the global Parametry.BTPRinterDpi, not the rozdzielczosc argument.
            // The shift of one more unit to the left therefore happens whenever that setting is
            // 300.
            if (Parametry.BTPRinterDpi == 300)
            {
                newPositionHorizontal -= szerokosc_cyfry;
            }
            #region Nowy format etykiet         
            // The width pass left przecinek false if the price contained a '.', so it is reset
            // before drawing.
            przecinek = true;
            int staraPozycja;
            string polceny;
            if (Parametry.BTNowyFormatEtykiet)
            {
                // A large new-format E52x30 price moves 72 more dots to the left unless that would
                // put it under x=20. In the running example 140 becomes 68; a start of 80 would
                // give 8, so x would stay at 80.
                if ((rozmiarEtykiety == enumRozmiarEtykiety.E52x30)&&(small == false))
                {
                    staraPozycja = newPositionHorizontal;
                    newPositionHorizontal = newPositionHorizontal - 72;
                    if (newPositionHorizontal < 20) newPositionHorizontal = staraPozycja;
                }
                foreach (char c in cena)
                {
                    cyfraChar = c;   
                    index = 0;
                    if (cyfraChar == '.') index = 10;                              
                    else index = Convert.ToInt32(cyfraChar.ToString());

                    positionZetyY = 0;
                    polceny = "";
                    // This step picks the glyph data and the advance width for the current
                    // character; the y position and the move to the next x follow further down.
                    if (small)
                    {
                        positionZetyY = (szerokosciSmaller[index] * szerokosc_cyfry);                        
                        polceny = zetySmaller[index];
                    }
                    else
                    {
                        // For E70x24, the integer part and its '.' advance by szerokoscPrzecinka
                        // per unit and draw from zetyLarger1. The decimals use szerokosc_cyfry and
                        // zetyLarger0.
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            if (przecinek)
                            {
                                positionZetyY = (szerokosci[index] * szerokoscPrzecinka);
                                polceny = zetyLarger1[index];
                            }
                            else
                            {
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                polceny = zetyLarger0[index];
                            }
                        }
                        // For E52x30 the advance never changes. Only the glyph table does:
                        // zetyLarger0 before and including the '.', zetyLarger2 after it.
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            if (przecinek)
                            {
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                polceny = zetyLarger0[index];
                            }
                            else
                            {
                                positionZetyY = (szerokosci[index] * szerokosc_cyfry);
                                polceny = zetyLarger2[index];
                            }
                        }                        
                    }
                    // Small prices overwrite the caller's y_mm: 0 for E70x24 and 6 for E52x30.
                    // Both give y=8 units, which is 64 dots at 200 dpi.
                    if (small)
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            y_mm = 0;
                            etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((y_mm + 8) * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                            etykieta += polceny;
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            y_mm = 6;
                            etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((y_mm + 2) * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                            etykieta += polceny;
                        }
                    }
                    else
                    {
                        // For large prices the integer part sits at a fixed y of 1 unit (E70x24)
                        // or 3 units (E52x30). Only the decimals shift with y_mm, using y_mm+5 or
                        // y_mm+3 units. With y_mm=2 at 200 dpi, E70x24 integers sit at y=8 and
                        // decimals at y=56.
                        if (przecinek)
                        {
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                            {
                                etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + szerokosc_cyfry.ToString() + "^FH\\^GFA,";
                                etykieta += polceny;
                            }
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                            {
                                etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + (3 * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                                etykieta += polceny;
                            }
                        }
                        else
                        {
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                            {
                                etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((y_mm + 5) * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                                etykieta += polceny;
                            }
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                            {
                                etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((y_mm + 3) * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                                etykieta += polceny;
                            }
                        }
                    }
                    // Each character becomes its own line: ^FO with x,y, then ^FH and ^GFA, then
                    // that character's glyph data.
                    etykieta += "\n";

                    // Every new-format case moves x by the advance width plus half a unit. Running
                    // example at 200 dpi from 68: '1' goes to 104, '2' to 156, '.' to 168, then
                    // 220 and 272.
                    if (small)
                    {
                        newPositionHorizontal = newPositionHorizontal + positionZetyY + ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                    }
                    else{ 
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30) {
                            newPositionHorizontal = newPositionHorizontal + positionZetyY + ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            newPositionHorizontal = newPositionHorizontal + positionZetyY + ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                        }
                    }
                    // As in the width pass, the flag flips after the '.' is drawn, so the '.' uses
                    // the integer-part glyph table and y position.
                    if (cyfraChar == '.')
                    {
                        przecinek = false;
                    }
                }
            #endregion
                #region Stary format etykiet  
            }
            else
            {
                // The old-format drawing pass puts every character at the same y, y_mm units. The
                // glyph table is chosen by rozdzielczosc, small and rozmiarEtykiety.
                foreach (char c in cena)
                {
                    cyfraC = c;
                    indexC = 0;
                    if (cyfraC == '.') indexC = 10;
                    else indexC = Convert.ToInt32(cyfraC.ToString());

                    int positionZetyYC = 0;
                    string polcenyC = "";
                    if (rozdzielczosc == 200)
                    {
                        if (small)
                        {
                            positionZetyYC = (szerokosciSmaller[indexC] * szerokosc_cyfry);
                            polcenyC = zetySmaller[indexC];
                        }
                        else
                        {
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                            {
                                positionZetyYC = (szerokosci[indexC] * szerokosc_cyfry);
                                polcenyC = zetyLarger2[indexC];
                            }
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                            {
                                positionZetyYC = (szerokosci[indexC] * szerokosc_cyfry);
                                polcenyC = zetyLarger0[indexC];
                            }
                        }
                    }
                    if (rozdzielczosc == 300)
                    {
                        if (small)
                        {
                            positionZetyYC = (szerokosciSmaller[indexC] * szerokosc_cyfry);
                            polcenyC = zetySmaller300[indexC];
                        }
                        else
                        {
                            // At 300 dpi the advance is set before the label size is checked. The
                            // table choice then comes from rozmiarEtykiety.
                            positionZetyYC = (szerokosci[indexC] * szerokosc_cyfry);
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                            {
                                polcenyC = zetyLarger3[indexC];
                            }
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                            {
                                polcenyC = zetyLarger1[indexC];
                            }
                        }
                    }
                    etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + (y_mm * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                    etykieta += polcenyC;

                    etykieta += "\n";

                    // The old-format advance uses the same gaps as the old-format width pass: half
                    // a unit for small and E52x30, a full unit for E70x24.
                    if (small)
                    {
                        newPositionHorizontal = newPositionHorizontal + positionZetyYC + ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                    }
                    else
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            newPositionHorizontal = newPositionHorizontal + positionZetyYC + ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
                        }
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                        {
                            newPositionHorizontal = newPositionHorizontal + positionZetyYC + ((int)(przecinekMarginesKorektaLarger * przecinekMarginesKorektaLarger * (decimal)szerokosc_cyfry));
                        }
                    }
                }
            }
            #endregion
            // korekta by sie mniej przesuwal przy stawianiu cyfr
            if (small)
            {
                // When the loop ends, x sits just past the last glyph plus its gap. Small prices
                // move half a unit further right; large prices step back a full unit, so the
                // running example goes from 272 to 264.
                newPositionHorizontal += ((int)(przecinekMarginesKorektaSmaller * (decimal)szerokosc_cyfry));
            }
            else newPositionHorizontal -= ((int)(przecinekMarginesKorektaLarger * (decimal)szerokosc_cyfry));
            #endregion

            #region Vkod
            // The new-format separator is placed relative to the final x. It is nudged 2 dots
            // right, or 4 dots for large E70x24.
            if (Parametry.BTNowyFormatEtykiet)
            {
                if (small)
                {
                    // The small separator uses a fixed height that ignores y_mm: 8 units, or 7
                    // units on E52x30. That is 64 or 56 dots at 200 dpi.
                    positionZetyY = 8;
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                    {
                        positionZetyY = 7;
                    }
                    etykieta = etykieta + "^FO" + (newPositionHorizontal + 2).ToString() + "," + (positionZetyY * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                    etykieta += separatorStaly;
                    etykieta += "\n";
                }
                else
                {
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E70x24)
                    {
                        // The large separators sit 10.5 units below a y_mm-based line: y_mm+5
                        // units for E70x24, y_mm+1 units for E52x30, truncated to whole dots.
                        // Running example, E52x30, y_mm=2, 200 dpi: x=264+2=266 and
                        // y=(int)(3*8+84)=108.
                        etykieta = etykieta + "^FO" + (newPositionHorizontal + 4).ToString() + "," + ((int)((y_mm + 5) * szerokosc_cyfry + 10.5 * szerokosc_cyfry)).ToString() + "^FH\\^GFA,";
                        etykieta += separatorZmienny;
                    }
                    if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                    {
                        etykieta = etykieta + "^FO" + (newPositionHorizontal + 2).ToString() + "," + ((int)((y_mm + 1) * szerokosc_cyfry + 10.5 * szerokosc_cyfry)).ToString() + "^FH\\^GFA,";
                        etykieta += separatorZmienny;
                        y_mm = 0;
                    }
                    etykieta += "\n";
                }
            #endregion
                #region Stary format etykiet
            }
            else
            {
                // The old-format separator sits exactly at the final x with no nudge. Its graphic
                // and height depend on rozdzielczosc.
                if (small)
                {
                    if (rozdzielczosc == 200)
                    {
                        etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + (y_mm * szerokosc_cyfry).ToString() + "^FH\\^GFA,";
                        etykieta += separatorStaly;
                    }
                    if (rozdzielczosc == 300)
                    {
                        // At 300 dpi the small separator uses separatorTrzecia and drops 3 units
                        // below the price line: y_mm*12+36 dots.
                        etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((y_mm * szerokosc_cyfry) + (3 * szerokosc_cyfry)).ToString() + "^FH\\^GFA,";
                        etykieta += separatorTrzecia;
                    }
                    etykieta += "\n";
                }
                else
                {
                    if (rozdzielczosc == 200)
                    {
                        // At 200 dpi on E52x30 y_mm is forced to 0, so this separator always lands
                        // at (int)(10.5*8)=84 dots whatever the caller passed.
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30) y_mm = 0;
                        etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((int)(y_mm * szerokosc_cyfry + 10.5 * szerokosc_cyfry)).ToString() + "^FH\\^GFA,";
                        etykieta += separatorZmienny;
                    }
                    if (rozdzielczosc == 300)
                    {
                        // At 300 dpi the large separator uses separatorDruga, 9.5 units below the
                        // price line: y_mm*12+114 dots.
                        etykieta = etykieta + "^FO" + newPositionHorizontal.ToString() + "," + ((int)(y_mm * szerokosc_cyfry + 9.5 * szerokosc_cyfry)).ToString() + "^FH\\^GFA,";
                        etykieta += separatorDruga;
                    }
                    etykieta += "\n";
                }
            }
            #endregion
            // The caller receives only the commands for the price glyphs and the separator, one
            // per line, with no label start or end commands added here.
            return etykieta;
        }
    }
}
