/*
 * Builds a ZPL fragment that prints a price right-aligned on a label, drawing each digit and the
 * decimal point as a stored ^GFA bitmap. WstawCene_old first walks the price string and adds up
 * its printed width, using per-glyph widths in millimetres multiplied by dots per millimetre. It
 * subtracts that width and fixed margins from the label width to get the starting x. It then walks
 * the string again, emitting one ^FO/^GFA field per character and advancing x by the same widths,
 * and finally places one extra bitmap after the digits. The bitmap table is chosen by resolution,
 * the small flag and the label size, and both passes must apply the same width rules for the right
 * alignment to hold.
 */
using System;

using System.Windows.Forms;
using System.Data.SQLite;



namespace PriceChecker
{
    partial class Common
    {


        /// <summary>
        /// Returns the ZPL text for the price in cena, which may hold only the digits 0-9 and '.'.
        /// rozdzielczosc selects the 200 or 300 dpi tables, width_dots is the label width in dots,
        /// and y_mm is the top of the digits in millimetres. small picks the reduced glyph set, and
        /// rozmiarEtykiety picks the glyph set for normal-size prices. All lookup tables are
        /// locals, so the method reads no instance state except Parametry.BTPRinterDpi.
        /// </summary>
        private string WstawCene_old(string cena, int rozdzielczosc, int width_dots, int y_mm, bool small, enumRozmiarEtykiety rozmiarEtykiety)
         {string ZPL="";

          // pix is dots per millimetre and converts every millimetre figure below into printer
          // dots. It stays 12 for any resolution other than 200 or 300.
          int pix=12;

          

          // 8 dots/mm matches a 200 dpi head and 12 dots/mm a 300 dpi head.
          if (rozdzielczosc == 200) pix = 8;
          if (rozdzielczosc == 300) pix = 12;


        //200dpi
        string[] z200_sf_50_1 = new string[11] {
                       "01920,01920,00012,:Z64:\r\neJztkzEOgzAQBA+5cOkn+Cl5mnman5InpKSwvMkBd76AUCRIg+StRsvia3aJurquKdbGwFPQA0UjgIYSgFHj+sPA/FrYMU/6jD4Utlz3HJkhXINhL4cfKAc8OeE0+/mUn2Y/X853/17+v/pw3M8ShD89j9Lt8NX5xnYX3rAzO7Jbsxsky7zZTO3AinxAdz20OH8Yqeu33sqaqSc=:9E3D",
                       "01280,01280,00008,:Z64:\r\neJztzrENgDAMBMAgCpcegVE8WhiNzZ7gd6TgkipCcfM6faR8KetmOcHpqbgiaQtbGPQGWsIatnCl2zN3q92V3kF7DhZ8659Z7//7niNZk/P+bln9lP2v7gZnOfX1:78E6",
                       "01920,01920,00012,:Z64:\r\neJztkjEOgzAQBEEuXPoJfgpPM0/jKX6CSwrkCxBY70U4QYnSeavR6oDRHV3X0vJbwgw0IuPJXiRhRGQ5sJc1zMcDduOJOD7ZbZyIZ7weLx2oD6qfB8lnn3zh6Ki3p9D6UXAgFsVTpVfsaN5d99GrPmOee/jvSoV1v4ClyrhST2yILR3MYv+aHbHHvXYei5pi0iwsRb+va6I3Wu1S02n+qBaUWm2blzovG0zEULA3dHxlU/q45X+Wd5xvzPxxvuWbPAAxfk59:313E",
                       "01920,01920,00012,:Z64:\r\neJztk0EOhCAMRWtcsOQIHIWjydE4ikdw2YWhM4CUb2acaJylXb38/DTw2xI99dS9ElG0IkvjSSR1i0ioaDJHtYvMlV3mBXQGfa3sgafMCfQEujROtvNqOrNpD6p62J7J416PTQc/X/Rf618jOuKGZIEdsO+hT5pVYQbWIfVZFJ1Anw/82CcdsIBfeRD4iwd2wHb/3wgctu6Muf3IM37TT/j/3/9z31Q/6Q9baGy7nnTuHnYe2cFdIFu4IwM8wt0NcI8Ed1rGG0gb6dgNrMn7FfTUiXoBMJqClg==:25A0",
                       "01920,01920,00012,:Z64:\r\neJzt00EOgjAUBFB+umDJEXqUHq0SL6Y3wXgB3GFAvlpgOjUQNRrjgllNXmfTJs2yNWu+F1Wtxiq3Xj9xQ55/4AV5seD2BbfkjtyRe/aW/BLdkyu5nuFy7/CW/AQPvZquHt3oEZ4nfiA/wPNkv4cXWsJt4lvyEm6TvcCdGrhj7wXuyX0f976PrrTXjrzDXshFG5lzow32JmwmD9kMzxCye/Sl/sv9cDS+Q/gwNfVZ/4f9mvdzBZLNfi0=:A03E",
                       "01920,01920,00012,:Z64:\r\neJztk80NwyAMRlNx4MgIjMJoyWgdhREq9YLUCJefGD6a0CpSpF7w6enJgA1mmkaMuCoMhVgzz8DJ+47/S/6j1DwDX+U/WK4139BSfEkLQOSYn1Dnq+2LvnPqdzsg+zvwkfeq+lVW74AbL/recsslJ3Px8ry3R/5w/1xPZoJ6sM69Z2686Ofv+z17P7i/6eSbJge9F/xe4a0Vew3vq2EeVIcl/BcJ/+IW2QHzGMehsRtrqtcvyzZpAc95PG2ZRvyON01WjMQ=:4887",
                       "01920,01920,00012,:Z64:\r\neJztlD0OgzAMhYkYMuYIHIWjmaP1KDkCI5Vo3BDHP5BmapdKePr09JwoD5thuOuu7yrgIoy4MXpEVAuKCTKvYpcGd/BOPB6c9Bg+yHJomC6YCj+Yg+rJsz7jnq+IzE71zbEORY+Nn/S1418rbz2/JAX8WPJ/1C9+n9QvoWcdOM/slzwBX5In4FPyLDqyX3MDk1uP50bnN6Zg2Hdy85rPz/L8C//c91/yaXMj5vzTeJ5t4nCeeTzrS2G7O3a/LDuzj3Y3y4ePlSc5nporHs06ufafcFe/3okdq1k=:9386",
                       "01280,01280,00008,:Z64:\r\neJztkMENgCAMRTEcODICozgajOYojsCRgwFRC0Jb48nEGP/l5bUkpF+IP6+ITDlBCLVxAcd8YJ9jKkPnI+Gxt8QDcs8ypRnY+UAdc2qpgPkCB+xcne/cBffvNGGE83k31SOcW9jXROvh3aL6UqVvydRT5mxdkvKuHtY1OOa3sgKZwPst:32B9",
                       "01920,01920,00012,:Z64:\r\neJztk0sOwyAMRIlYZMkROApHI0fjKDlCl1kgXEL5TIqsBqVLvHqajuwwdoWYNetZaaq4EB2FFVH9wUTeMtvIe+aI9PqgPNkD50Yr6GdLCmUq1QEKWF84qDLYUFgbe4YPWdgm3XWeq/5/P/c9GnSd3lLfqy85hD63FfKUkHnK32W2sCNqO0I/7kXd2ItJXN7b2MBe7uRjk+4YfdTP6Xun06B/dC5/D5wf74pU01u2d/4X3J3gfpfvO9kzG7gZVdukRr5wNG1i1u96A3qfqAs=:9DDC",
                       "01920,01920,00012,:Z64:\r\neJztk8ENwyAMRUEccmQERslopJt1lEpdIL2lUsqvUbAxTSKl6qlSfPp6ODb82MacccZvESDSAhPrDpCDnvRQdCR9K5okxkW6rOe1zmW4kM8ycdcPXhos/MptPfOI1FWeHF8iYnaVz5rbNkfzseRPdotHTH+ev/fehneVaz+hOKA4tnhQPOxwrzgVfzGnpk/mdMmHDFPEXYYs4FKHrP7T5ZORtdvhm/nH/RT9Vb72uW/mM/s8sD8yz+v5HxQ37Furkzxcds1mzQusdrPZ2aB22UuZ1jU6MGcciDeL5rAv:16DD",
                       "01280,01280,00008,:Z64:\r\neJxjYBgFo2AUDH7w/x+YYoTS6Hx0mpB6cvnDDAAAtMsh1w==:40A2" };

        // Each table has 11 entries: index 0-9 holds the bitmap for that digit and index 10 the
        // bitmap for '.'. Each entry is appended verbatim after "^GFA," as that command's
        // parameter list.
        string[] z200_sf_18_1 = new string[11] {
                       "01280,01280,00008,:Z64:\r\neJztkjESgCAMBGEoLH2CT/Fp8DT9CU+wtHA8wxlUGqWy4pqdTBKYyZ0xTX8JgRiwkSOQYAFMQieMwk64CHvhynFwIXFXguuR9Ji1Dkg/eEx8kAxPXn1/9ssarX69j/+4733/ufAn+9Wrf5md+pvp1HerOZCHzsAMHE/5ifVZa6rTAT41OyQ=:6F69",
                       "01280,01280,00008,:Z64:\r\neJztzbERgDAMA8BwLlJmJI/mVRmBDUQSiQLuoCOV1fheKlxKZnXi4MU+zwba5Co32WXQBrrJQfd6uuJuw/d+eRT8F/oXD/uLPfcle+aHnNmMrOM=:4571",
                       "01280,01280,00008,:Z64:\r\neJzt0TEOgzAMBVCsDB1zhBwlRwOJi3EUjtCRAeXXcexArXZBaicspCcrwp+YYbjrTxXQHPEUgVIhAO0YmNjIricTW1/I7CavA7s4qySikAwE1FKfOp4koPfF9f2c3HnQPpx7roczSv5h6m5idtoCRrlf/WJbyKoLWXQhk1NjoXHFxe0aY36LM5dPcTbe39bfLur4pONzjzHbf8K7dLW/6xf1AsbU4kA=:1701",
                       "01280,01280,00008,:Z64:\r\neJztkjEOgzAMRYMyMHKEHKVHS46W3oTegDFDxa9j/xSUVkKiUie8PD1MjB3j3BV/ihFZGbFWeABJH0MTk3ARBmER3sgofNJXOoTAg36nJzJvntygnt7uOv+ez595K1kxaH11t3dvg43Wbx2w0Bd66rx077fzaBekdQMP+u37uesnH/R/Pn/osbu/to8o+8FuX21/gZy410bP/UtDmG06Gy/YtUhi7n+pK36NF3LRJGc=:763D",
                       "01280,01280,00008,:Z64:\r\neJzt0bENgCAQhWEJBSUjMAqj6SauwiY6AqWF8YzwIN4lxJiola/58xU0R9f9+3iGKJ5rRV3DpV60b7iUeBVN8MSsaEzVsIYNOdgxmy3XwhZ2m/CKLrke9nAvLUqRVVXPMK+uDeixgA7H1W/56n36mHTP1/vv+e1diPsz:0C6D",
                       "01280,01280,00008,:Z64:\r\neJztkTEOwjAMRVMxMPYIOUqPliAOho+SI8DGgPjEv04bIqhQVTHVy9OTW9f+dW6v/1YA8Gz4yBwaX+q/M9rctTxh5BmJ9LiSF9y/7KMvwEiP5lH9BohSzIWepXiYXGbnyLKSfORPfczzjdX3YuPL/VDv1+5PVj5M9yaMnujecvKWX/He/Gj5HjI17y5T89cfznM9H9fzkttr43oBL4gYLg==:1153",
                       "01280,01280,00008,:Z64:\r\neJztkrsNwzAMRJUqpUfwKBqN2sSrqPMY4QgpXQS5UBQJMR8ECGCkMgs9nM6yzyJTOupfhatiApQZYN2GGifhJjwLb8a7cBaiHwOK6dqOs2pCpa5LbnQtS24fGLoMzU9+T9deloZ+pfjU9ap5IdxUXzQvsGhesrxkecny4k0zYl7EvPxJl5982tP/fn92//4cU+zPbP89RYb+er+9/z4PbT5qnBefn6N2rAdepy7C:3E44",
                       "01280,01280,00008,:Z64:\r\neJzt0DEOgCAMheESBkaPwFE8mh7No3gERwciNlJqWm2ig050+fMlDOQBtPv1QsbDesz2wP7l+2q8wwCO7Nilnp3IiX5oeRUO7NKOu4hG07NwJPeXTqKD2VE4k1Udz1Nnua9X81UHNZ81l+45j3RU81lztfvidjjnqv8=:D6AD",
                       "01280,01280,00008,:Z64:\r\neJztkjESwiAQReOkoMwROApHW46GN4k30M7C4busn0gwauNYZZs3nz/D7ocdhr3+VAfMRg8YBYh2DJyVo/KqdMqbciJ9w6wMShhPRsGROtmFUpjI2DK+99MXP5b7Y6eT9fXs73We3MzrmGdkvgGPvI56ot/nkyUf2O/y7Lc9rxSNV02u/ZX+7AvfYfN+KX6jQ/d+ATPnbvIwJ5g/N/9d/7/uQ92PZV/q/uz1w7oD4HE3qQ==:0C01",
                       "01280,01280,00008,:Z64:\r\neJztkjEKwzAMRV0ydOwRfBQdzb5ZfRQdIWOG4l9ZlkjjQEKhdIqWx0NRwPoK4ap/FVgRAWUCsuAGYBZOwkV4F76ED2Htn+uAkxpz46xM4ITSvFD3op6a86fn1Xnfx1Gf932c9M/mx/7qbC7vU0JJxtGjUfb1bJT96fyEqv8LWNRDZLIEkvHQv9qP7j/TNg+2nHpeY46er+ft+fs9+H3IQN3cz1U/rDe1XizG:BE9E",
                       "00640,00640,00004,:Z64:\r\neJxjYBgFgxYw/v9AFh5CAAAnqRsh:250F" };

        // Small glyph set for 200 dpi, used whenever small is true, whatever the label size.
        string[] z200_sf_3_1 = new string[11] {
                       "00256,00256,00004,:Z64:\r\neJxjYKARqGdgYPx/gIH9/wMg/sHAD8Ty3/8w8D/+wyBPRQw27/MfsPnsYPwBbC9DfQNRzgQAAEA+uQ==:738E",
                       "00256,00256,00004,:Z64:\r\neJxjYKARsAPieiD+x8DA+J+BgR9I1wNpeySaGUgzQuVhNAMVaWIAAElRISs=:97B8",
                       "00256,00256,00004,:Z64:\r\neJxjYKAR+MfAwP7/ABA/YJD//4GBH4jlj39gsG/+wSB/+AeEPv6Hwb79B1icgR+I5UH0AwhtD6TrDwBxAwPDfxBmYGAEYmagucx/gPgH0Pw/CG0gO0DYHokmBgAAyvswyg==:9385",
                       "00256,00256,00004,:Z64:\r\neJxjYKANYPzPwMD+/wAD//8HDPL/PwDxDwb54z8Y7I9D6cMg+g9Q0Q8g/sDAAFTHUH8AiEE0iA8U54fIg9SB1NdDaRBfHoX+AbTnB9gedqA5zEB7Gf4T504Ael84ew==:1745",
                       "00256,00256,00004,:Z64:\r\neJxjYKAR+P8AiD+AaUYgzQilmYE0M4h+/4CB/f4HBvbzEJq//wEDP5SWl//AIM8Poe2AtD2Urv//h8H+/w8MmgEozwCUx6CJAACqEzZs:ACE0",
                       "00256,00256,00004,:Z64:\r\neJxjYKAN4P//g0H+/x8oDcUHGBjkHzBAaBA+foBB/v0HhDxQvfxjID4IoRmYQfgfAwMjhA2We/wPLg/C/CD6M8QefqB+9v8fGJiBmKG+gSh3AgB0/Th2:0EA5",
                       "00256,00256,00004,:Z64:\r\neJxjYKARqG9gYPz/gIH9/wcg/sHAD8Ty3/8wyD8G4oNQ+gEDBB8/wCD//gOD/H+gGEjdf6g8GP9DqMfC5wfRn/+AzecH6gPZxwjEIPuJAQBXHT1N:8AB8",
                       "00256,00256,00004,:Z64:\r\neJxjYKANsP/fwFD/H5VmqAdJMKDSdVD6HxD/h9CM/6D0HwRm/gHEUJodiWb/gYQ/MDDww/AD4twJABY5H/U=:8512",
                       "00256,00256,00004,:Z64:\r\neJxjYKAR+M/AwP7/ABA/YJD//4GB//8PBvnnfxjkHwPp4z8gNJDPD+XzP/4AVPuBgfl/A5gGq/8PVP8cJA+kD0No+8eofIg5P6DqP4DtYwbaC7KfGAAAyXE91Q==:DB3D",
                       "00256,00256,00004,:Z64:\r\neJxjYKAR+M/AwPz/AQP7/w8M/P9/gLH89z8M8o+B+CCUBuN/mPyHUPb/P0B9/xj4//5hYP79h4Hx8x+gof8YGBgR6vlB9Oc/cDtA9jH/PwC2nxgAANVbPW8=:78E1",
                       "00256,00256,00004,:Z64:\r\neJxjYBjawB4J16PxiQEAZ5QB+g==:F12D" };

        //300 dpi
        string[] z300_sf_50_1 = new string[11] {
                       "03072,03072,00012,:Z64:\r\neJztlDEOwjAMRVMxMPYIPUqO1hwNbsIROmZA+WA7dtxSocIGiofq6dW10yE/hF69en1SI27GAJqGvYhPvrcWIDEOzBdrBxbmiTnbp0BhnpnRxsigoTINOlWmzecdXjY8Vs62Vk4aK5fqr84n5+lM6ulRHEO4KHPrZCw+OZbf8t76X/y7/nTMo/vuf9DP33ji4/fL39ldH9fMOaDs80FzgxjOo3qfP3sZlV2mLZt887nn83CVk9HW6mIJ4tHG61DJ3tBG1kGC/IFm+NBa6Kg59Or1D/UAiwGZZw==:E9D1",
                       "02048,02048,00008,:Z64:\r\neJztj0EKwCAQAy0ePPoEn+LT/LmpmkjRQ6E9Fbq5DHFW2HXOYnmWgCpiMKonMYtFHuyHGMQI+qxeyDY26EEf1TPZdWcAfWYfz41pIbZeOX7j3/7vV5Jz37m/x3qXw3Uvtm7e/Ge85Qc5Adxz8zw=:0074",
                       "03072,03072,00012,:Z64:\r\neJztlDGSwyAMRdGooMwROIqPRo7mo3CElCk80S4IwTe2s9k2g6o3f0A8jMbOzZo16z8lr4Y3kadxFJG7Iv2ipLakLQqZN+Ulc90QC6/aXdpmUn5kZuXSyCtvrb2oEnJQlpGXyvd2rB5snJQ3X/N8Jtc8u1DnRCpHwCV3KkqlheZ8yON+zZDzx7m0fNefem58yBly7p673IO/7/fFfL3113bIYeDV9adPwJZHyGMbDh0J5IoMTENuI+qlDVxRu8ptioPNW1U741HT9KXnBMoH/kDzSu1KMwGbzjvNC50ztXeaT2DTCQOj2h86+Lg08JkOg44HHQ8Ko9qZDn61BXRiV6i/pbKHjFfgIecvymfN+tb6ATFb7Ns=:9954",
                       "03072,03072,00012,:Z64:\r\neJztlD2OxCAMRkEUW+4RchSOlkh7sTkKR6BMEeGZYBu+ANkfaZqVcPX0ZBwr+Ygxs2bN+ksRBcWFiDZG90LamT9PJmafeZOTZ4XSLgeEj3qUEjDVMTxoAVb/ePE64AAcywrMI78Lf1VOhtnmHde8qFWfep+58S639p7Z3/Q3Pn3f3/kf+rv5zf5cq3wY4aGnaw96SUQeHE2NivKigZAUhNKtoXHA2R994CzVkU4jMPIJPIHH+XK43yeC38Hv4A/w+h7gwTnT6h14e8OmYVJegZscEuSNrr7y1vXnnAz7/bA/Dfz7+3+3zx0bqnluvd5H7GGmqz9M/Q8kIxFv/CGfxAJrNpA98CIcwUfwwdR/4Mkfwo+SNs6tFS4Z0cjwgzluvjxWh4Yu/qaO4QN6ex2VK3Wup5d31qz/XU/khEaj:B867",
                       "03072,03072,00012,:Z64:\r\neJztlLENgzAQRUEuXHoEj8JoZjRGYQRKCssXE98dHxzSBKVA/tXT0xPFgei6tra2G2YoLxW23zgWdheNOzP3A3gPXPkP/RUH6OnsU+1p73vwyKbysfJXbKF3Rx+EHSUCDtJ78J6i9kPlY+WHQ7+qD7RqTwe/aI+e3l76RXxPe595Bj9Jb8Cb4pXFW+gzj+BH6R34zJ306H3xyicf+TzqNw7A4kNOpQ+1T+UMUT1Bn88mvt84AO9+kd6AN+yZZ/F2Y+7tB5/KGdRnnqRH79kz837j4abn/PP5/KnL/6HT98g+XfhH9m1tD9wL3T7+1w==:C34D",
                       "03072,03072,00012,:Z64:\r\neJztlE0OgyAQRjFduPQIHIWjydHoTTyCS5sSpgIDjIikfyZNw6xeXj4GkGkZa9Wq1cc1gq85Y0SYKpkz8nB+fiF3j/wznuvoOwAVfO+P77wAMMGvDMHbO0rvb5aV9/fa91kIa8KG5HNfYniBr3hQp8boDRPRa8Jbz9/waptxhd6VzU8Ff8TiicyX+5O7dNm9DPbPfSnfxfy+Tz1/3D/n0H/v0xvt89LNW/EdK95sPM88znDIi8D4ieXo2R0Fkgfws80JDwXWhO3vqCd8Idwhz4TdOIyeFUsbS5Y2du8/xG1DU/y/SG1wsWRxgcHhsTuEwVtXa9aq1T/UAyDKZ+c=:146C",
                       "03072,03072,00012,:Z64:\r\neJztlMttwzAQRCX44CNLUCkqjSxN6UQl+OgDoU32y2Ecw1EugQHuxQ/j5ZLQkDNNo0aNOlMXqsGZaDe8EtFhvHwxFWVGa5qFa7T7AmknEl6Vi03n2mKMDpqNb3IYrTtwjfG6wRX0BLptKxuvwKxvuell1QPxj/ypfDhn5804BVdncn3ve77pz/rP61N8/QP4R/1P/ak23fzl/lmtED3ZGtYX85d1+5yiZ/OXdfeUdffU9dquQMcHMCGXX+gveAeWO7A9svsuR1n1+xPcB/SFnvj17nr+p/5T+qv3uFB7v43DX7ZWw+CRS1bm1g+5FJAnpc8ZzB/MJcwrzDHMN8w9zMMuJ9fYts/VFON96D1edoT4Ekt1AT75m/OlyaNGvXV9AgKHoU0=:CEB9",
                       "02048,02048,00008,:Z64:\r\neJztkbENwyAQRX1y4TIj3CiMRkbLKB7BJUUEIcmd/HUCgxs35jdPzwgJPU/T2Fj/XPot8p9vPulX35c3xy/ZuDPuxb3xtH9XDxVuGSRO4Mi5wLXAJfMlRH8UXPkEcsH1F7bcsJWn5ZiJDqg5QiUTcgH25sFzNtk0lztwzGUz+Z0R2ZEHSXJO4JhpTu1coZJnM3lWcJtn7Bb7AABgHCs=:4FB8",
                       "03072,03072,00012,:Z64:\r\neJztlEGOwyAMRYO6mOUcgaPkaElvlt6kR8gyC4SngE0+jqlUjWYxEl6gpy9DwP7xNI0YMeKT+KZD0BHRxjy/ODIvL6aCt4T0zPyVec/sM8e6VZhKrIpvzE/grR5ZdOE9X/Jkb/CheGYOzHfgiS+XXpWWUDiWpWVq9fBOJ9Hnvk5/lL8Yun6L6FyHqgtXnWvloT6JV6jzw+iL9GtT/XXM4Id42iofLw072JFyTKtDPp4prH2FXpJ7ok928AnqAfRYP1t90uh3qn5AX8WmX8xLp7/5aM3rRY+su05+0f3bfNfJd2a+xb7y7/Ot917v/2l9Sp21btX/7Ashr9DfB139IBwUe2D0mzXHtD+t/0XPzO7/gnMY53PZXDBvCMwpaWPG+T9ixL+OH55ImEY=:93EE",
                       "03072,03072,00012,:Z64:\r\neJztlMttQyEQRV/khZevBEqhNOggLdFBWpgO4qUXFhMzPybYKLaUjWVm46OjgYf53G1btWrVM7XjWfEDEYtpxItwujL2FkQgPhKfrB2xEkfHNBQxN2akLxyEwabkidSfbXrm/Q631QXhOnAURmFInXPkBZEK7IlHn2nJVTkpF/E7/4G7vpC/KA/9t5758X6Y97+bf/hconl0nu+D+Jzs7BCwe6riePDR+Tjxwfng/NF5utvf7OktfLE/OE+L/mRvDPwAquxPm6jKPrTBJ/XXAaB+220/7Q2D43/0f57js/d/9r7K5D5k6Q/Y33Jkbj+aA6TE0xSpe6ptnjk+l3xe6fmO+aa5BwP/ykzPwabXD3By+xz2+exzmwZo0Puc9/m/atVL1w+krp/M:F219",
                       "01024,01024,00004,:Z64:\r\neJxjYBgFo2DwA/b//38A8Qd+KE0L/kD7cSAAAKCGSoY=:2006" };

        // Normal-size glyph set for 300 dpi on E52x30 labels, indexed like the other tables.
        string[] z300_sf_80_1 = new string[11] {
                       "01280,01280,00008,:Z64:\r\neJztkjESgCAMBGEoLH2CT/Fp8DT9CU+wtHA8wxlUGqWy4pqdTBKYyZ0xTX8JgRiwkSOQYAFMQieMwk64CHvhynFwIXFXguuR9Ji1Dkg/eEx8kAxPXn1/9ssarX69j/+4733/ufAn+9Wrf5md+pvp1HerOZCHzsAMHE/5ifVZa6rTAT41OyQ=:6F69",
                       "01280,01280,00008,:Z64:\r\neJztzbERgDAMA8BwLlJmJI/mVRmBDUQSiQLuoCOV1fheKlxKZnXi4MU+zwba5Co32WXQBrrJQfd6uuJuw/d+eRT8F/oXD/uLPfcle+aHnNmMrOM=:4571",
                       "01280,01280,00008,:Z64:\r\neJzt0TEOgzAMBVCsDB1zhBwlRwOJi3EUjtCRAeXXcexArXZBaicspCcrwp+YYbjrTxXQHPEUgVIhAO0YmNjIricTW1/I7CavA7s4qySikAwE1FKfOp4koPfF9f2c3HnQPpx7roczSv5h6m5idtoCRrlf/WJbyKoLWXQhk1NjoXHFxe0aY36LM5dPcTbe39bfLur4pONzjzHbf8K7dLW/6xf1AsbU4kA=:1701",
                       "01280,01280,00008,:Z64:\r\neJztkjEOgzAMRYMyMHKEHKVHS46W3oTegDFDxa9j/xSUVkKiUie8PD1MjB3j3BV/ihFZGbFWeABJH0MTk3ARBmER3sgofNJXOoTAg36nJzJvntygnt7uOv+ez595K1kxaH11t3dvg43Wbx2w0Bd66rx077fzaBekdQMP+u37uesnH/R/Pn/osbu/to8o+8FuX21/gZy410bP/UtDmG06Gy/YtUhi7n+pK36NF3LRJGc=:763D",
                       "01280,01280,00008,:Z64:\r\neJzt0bENgCAQhWEJBSUjMAqj6SauwiY6AqWF8YzwIN4lxJiola/58xU0R9f9+3iGKJ5rRV3DpV60b7iUeBVN8MSsaEzVsIYNOdgxmy3XwhZ2m/CKLrke9nAvLUqRVVXPMK+uDeixgA7H1W/56n36mHTP1/vv+e1diPsz:0C6D",
                       "01280,01280,00008,:Z64:\r\neJztkTEOwjAMRVMxMPYIOUqPliAOho+SI8DGgPjEv04bIqhQVTHVy9OTW9f+dW6v/1YA8Gz4yBwaX+q/M9rctTxh5BmJ9LiSF9y/7KMvwEiP5lH9BohSzIWepXiYXGbnyLKSfORPfczzjdX3YuPL/VDv1+5PVj5M9yaMnujecvKWX/He/Gj5HjI17y5T89cfznM9H9fzkttr43oBL4gYLg==:1153",
                       "01280,01280,00008,:Z64:\r\neJztkrsNwzAMRJUqpUfwKBqN2sSrqPMY4QgpXQS5UBQJMR8ECGCkMgs9nM6yzyJTOupfhatiApQZYN2GGifhJjwLb8a7cBaiHwOK6dqOs2pCpa5LbnQtS24fGLoMzU9+T9deloZ+pfjU9ap5IdxUXzQvsGhesrxkecny4k0zYl7EvPxJl5982tP/fn92//4cU+zPbP89RYb+er+9/z4PbT5qnBefn6N2rAdepy7C:3E44",
                       "01280,01280,00008,:Z64:\r\neJzt0DEOgCAMheESBkaPwFE8mh7No3gERwciNlJqWm2ig050+fMlDOQBtPv1QsbDesz2wP7l+2q8wwCO7Nilnp3IiX5oeRUO7NKOu4hG07NwJPeXTqKD2VE4k1Udz1Nnua9X81UHNZ81l+45j3RU81lztfvidjjnqv8=:D6AD",
                       "01280,01280,00008,:Z64:\r\neJztkjESwiAQReOkoMwROApHW46GN4k30M7C4busn0gwauNYZZs3nz/D7ocdhr3+VAfMRg8YBYh2DJyVo/KqdMqbciJ9w6wMShhPRsGROtmFUpjI2DK+99MXP5b7Y6eT9fXs73We3MzrmGdkvgGPvI56ot/nkyUf2O/y7Lc9rxSNV02u/ZX+7AvfYfN+KX6jQ/d+ATPnbvIwJ5g/N/9d/7/uQ92PZV/q/uz1w7oD4HE3qQ==:0C01",
                       "01280,01280,00008,:Z64:\r\neJztkjEKwzAMRV0ydOwRfBQdzb5ZfRQdIWOG4l9ZlkjjQEKhdIqWx0NRwPoK4ap/FVgRAWUCsuAGYBZOwkV4F76ED2Htn+uAkxpz46xM4ITSvFD3op6a86fn1Xnfx1Gf932c9M/mx/7qbC7vU0JJxtGjUfb1bJT96fyEqv8LWNRDZLIEkvHQv9qP7j/TNg+2nHpeY46er+ft+fs9+H3IQN3cz1U/rDe1XizG:BE9E",
                       "00640,00640,00004,:Z64:\r\neJxjYBgFgxYw/v9AFh5CAAAnqRsh:250F" };

        // Small glyph set for 300 dpi, used whenever small is true.
        string[] z300_sf_3_1 = new string[11] {
                       "00768,00768,00008,:Z64:\r\neJxjYBjxgP0PhLb/3wCm6/8fAFGM//8/ANHM////QKbZ//8Ha+D/z/8PQstD6H8Qvvx/+f+ofP7/I0keHh5QGhZe6OEIDN8P4PCGhjM8/GHxQRcAAJlkcek=:FBBF",
                       "00768,00768,00008,:Z64:\r\neJxjYBgFUMD4B0IzQ2l+KC0Ppe0hNON/CM0OpeuhtD2RfIb/qOYx1KPxSaWHm366AgBsrkXE:F654",
                       "00768,00768,00008,:Z64:\r\neJzl0LERgCAMhWE8C0pHyCiMhqM5iiNQUuSISh5KtLCzkea7vyEB535/KKmxVAaR5XCEXiT1TiK5WkKVmLh2nrhvenaxDTmiA2ORZratc/cFE1ydLpqgtte990Vn2BrvhaGYd19j38YtRn86m+vbP5EI3/ou9/3t2QDj4GfA:3C65",
                       "00768,00768,00008,:Z64:\r\neJzlkDEOgCAMRTEOjByhR+FqHs2jeARGBsMX2opANHFyscvPS0v7+cb8vmgXBZYiExCKzqoW4AEHRB6vLA8JlJiTY6VEqpXR9SFMw3yZ6A15vpcNCDtsyqtyGPp7x8af+9Duv7n/ikf/7rmveahqXvbS2Oab85Z/ecnfWLX/SR2TC20m:9264",
                       "00768,00768,00008,:Z64:\r\neJxjYBgFUMD//wOYlofS6Hx02h5K1+Pgo9P/IDTjfzQ+Ov0HQjP/gNDs6Hx0+gOE5ofS8jD+A1S+PIx/AELbQ+l6GP///38Q5/7/Tw6fgQHqL4ppegIAg9GBRQ==:0434",
                       "00768,00768,00008,:Z64:\r\neJztkDEOgCAMRTEOjByhR/FoejSP4hEcHbDfSD8kYBxYnOzy8vLTQuvcX1YBOG4KELs8sl+NxWPjJZfV8nlLfpZ5sZmvdJgHupgrXUN25E162PbLC0uOUL//cKn+67mH514jOfB+DtgTJyyJngf7pC7hRWwR:ACB1",
                       "00768,00768,00008,:Z64:\r\neJzlkTEOgCAQBDUWlvcEnuLT4Gk8iZLCsAaWu6AmJjY20kwmAfZYpun3awW5ITZ6pEYgV8zAXrkAhdvRDgikkLxACukGD93DyRnH06NLpPtE95mOnkM6y0fPE53H8p7z7x5f7h/9+n7zPpf2pf1pn9qv9a396398sg5h13rh:3ECE",
                       "00768,00768,00008,:Z64:\r\neJxjYBgFEGD//z+YrofSxPIZ2KE0MwE++z9UPj+Uz4/Gl/+Dg/8HlS//A+pwKN/+B3a6Hk2+/gN++j+MfoCVzwgXR+Uj6ANgmhlKs8P5DXj57FA+fQEAHH1K/A==:B4AE",
                       "00768,00768,00008,:Z64:\r\neJzlkTESgCAMBGEsKPOEPMWv+TSfZEnBcGokCJHGwso0OzcZcpfg3O8r5IszFiGwnfBAlDaQRiRw7phJyGC80WR0AMv8qVD9fMl15Ftb3eQq89DlevqTaiHnsbasffv+1r0fdB9Y6j6xvXe9f0ijX/qodnPceIk=:6B9C",
                       "00768,00768,00008,:Z64:\r\neJzlkDEOgCAMRWscGDmCR/FqbI5eidu4uulg+EJbDBqVzUWWl5eGQB/R748Jwh6eCcwJDbDyGNgSWyCoI9FiDEIjHoRd4e7B3cV9ZV5zvg+r3sk8/tPpf89cmA0mJkXy4v0gTuaWb/uU+x89tE/ulfu12jP3zb1jf31uo+/ODoBlgnQ=:4010",
                       "00384,00384,00004,:Z64:\r\neJxjYBgF+EH9AwYGexD+AKXRMEyePAAAeUULxw==:69A7" };

        // Advance widths in millimetres for the normal glyph sets, indexed like the bitmap tables,
        // so '.' (index 10) takes 2 mm and '1' takes 4 mm. Multiplied by pix they give dots.
        int[] tlum = new int[11] { 6, 4, 6, 6, 6, 6, 6, 5, 6, 6, 2 };
        // Millimetre widths for the small glyph sets, with the same indexing.
        int[] tlum_small = new int[11] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1 };

        // Extra bitmap drawn once after the last digit for normal-size prices at 200 dpi.
        string z200_sf_left = "00512,00512,00008,:Z64:\r\neJxjYBh8gPEfSfT/vxC6Hkb/ROXD5Bn//gfTzD8hNPtHCM3/GyLP/hlC8z9Gox9CaPmDENr+IBq/EWof1D31aHx09/3H4b4BAQCp1T1m:4187";
        // Extra bitmap drawn after the digits for small prices at 200 dpi.
        string z200_sf_left_small = "00256,00256,00004,:Z64:\r\neJxjYBiEQA6I7SC0/T0GBnkgtv/HwMB8n4GBfX4DA/s8Bgb+fUAMlOcDYjkgtgOql0FTTwwAAEoPC+4=:19E7";
        // Extra bitmap drawn after the digits for normal-size prices at 300 dpi.
        string z300_sf_left = "01536,01536,00012,:Z64:\r\neJztkLENgDAMBIMoXGYEj8AIGS3ZgJUyCiOkpIhiqPyORCRoga9e51div3O/3ilu8N54rgP+JD+LsPHKp5NX8NXyG3n8S8KSdODVW04N3Dc2Pug7XKPuz3vH1Yd9gS+4NxTsEwv6iVvHNS+buSsjL7njuDcpJ0mmH2f4dT806JMG/Y/yvz6uA6zMcwY=:29DB";
        // Extra bitmap drawn after the digits for small prices at 300 dpi.
        string z300_sf_left_small = "00512,00512,00008,:Z64:\r\neJxjYBhCwL4BQss3oPLtUeSZ/8tD6f1gmv2/PQqfwV7+AISG6q+3h/Dr6htQ6H9Q+T9Q+geEZvwDMZ8Rymf+ALEfSEPs+4DdfnY4H+b+QQAAD68mhQ==:509B";


         // Millimetres reserved after the digits of a normal-size price; the width pass adds this
         // to the total.
         int zaok_kwota = 3;
         // Millimetres reserved after the digits of a small price.
         int span = 2;
         // Margin unit in millimetres. The start x subtracts it three times, so 6 mm (48 dots at
         // 200 dpi) is always kept free at the right.
         int margines = 2;
         // Gap between glyphs in millimetres for the zero value of the label-size enum.
         decimal y_wspolczynk = new decimal(1);
         
          // decimal(5, 0, 0, false, 1) has scale 1, so its value is 0.5. This is the gap in
          // millimetres for small prices and for E52x30. Truncating 0.5*pix gives 4 dots at 200
          // dpi and 6 at 300 dpi.
          decimal y_wspol = new decimal(5, 0,0,false,1);

            // kwota accumulates the total width of the price in dots. It must use exactly the same
            // per-character advance as the drawing loop below.
            int kwota=0;
            char c;
            int tmp,c1, n;
            // First pass: measures the string without emitting anything. An empty cena leaves
            // kwota at 0, so only the reserved tail space and the extra bitmap remain.
            for(n =0;n< cena.Length ;n++)
            {
                c = cena[n];

                tmp = 0;
               // '.' maps to index 10, the last slot of every width and bitmap table.
               if(c=='.')
               {
                   tmp = 10;
               }
            else
            {
                // Any character other than a digit or '.' (for example ',' or '-') makes
                // Convert.ToInt32 throw a FormatException. No ZPL is returned in that case.
                tmp = Convert.ToInt32(c.ToString());
            }
                
                c1 = 0;
               // Each character's width is its glyph width plus one inter-glyph gap. For E52x30 or
               // the zero size value, the normal widths are used.
               if (small)
               {
                   c1 = tlum_small[tmp] * pix;
                   c1 = c1+ (int)(y_wspol * (decimal)pix);
               }
               else
               {
                   // E52x30 uses a 0.5 mm gap. Example at 200 dpi for '2': 6*8 + 4 = 52 dots.
                   if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                   {
                       c1 = tlum[tmp] * pix;
                       c1 = c1 + (int)(y_wspol * (decimal)pix);
                   }

                   // The literal 0 compares against the enum's zero value. This size uses a 1 mm
                   // gap. Example at 200 dpi for '2': 6*8 + 8 = 56 dots. For any other size c1
                   // stays 0, so the character adds no width.
                   if (rozmiarEtykiety == 0)
                   {
                       c1 = tlum[tmp] * pix;
                       c1 = c1 + (int)(y_wspolczynk * (decimal)pix);
                   }
               }
                  
                // Worked total for "12.50" at 200 dpi with size 0: 40 + 56 + 24 + 56 + 56 = 232
                // dots.
                kwota += c1;

                
            }


            // Reserves space after the last glyph: 2 mm for small prices and 3 mm otherwise.
            // Continuing the example, 232 + 3*8 = 256.
            if (small)
            {
                kwota += span * pix ;
            }
            else
            {
                kwota += zaok_kwota * pix;

            }

            
            // Start x puts the price against the right margin. Example with width_dots 416 at 200
            // dpi: 416 - 3*(2*8) - 256 = 112. A price wider than the label makes xx negative, and
            // the value is passed to ^FO as is.
            int xx= width_dots - 3 * (margines*pix) - kwota;


            // This check reads the global printer setting, not rozdzielczosc. When that setting is
            // 300, everything shifts one more millimetre left.
            if (Parametry.BTPRinterDpi == 300)
                xx -= 1 * pix; //300dpi

            char c2;
            int znak, length2;
            string cc;
            // Second pass: emits the bitmaps in string order, from left to right.
            string cena2=cena;
            for (int n1 = 0; n1 < cena2.Length; n1++)
            {
                c2 = cena2[n1];
                znak = 0;
                if (c2 == '.')
                    znak = 10;
                else
                    znak = Convert.ToInt32(c2.ToString());

                length2 = 0;
                cc = "";

                // At 200 dpi, small selects the 3_1 table. Otherwise E52x30 selects 18_1 and the
                // zero size selects 50_1. For any other resolution cc stays empty and length2
                // stays 0, so a ^GFA field with no data is still appended.
                if (rozdzielczosc == 200)
                {
                    if (small)
                        {
                            length2 = tlum_small[znak] * pix;
                            cc = z200_sf_3_1[znak];
                        }
                        else
                        {
                            length2 = tlum[znak] * pix;
                            
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                                cc = z200_sf_18_1[znak];
                            if (rozmiarEtykiety == 0)
                                cc = z200_sf_50_1[znak];
                        }     
                }

                // Same selection for 300 dpi, with the 80_1 table taking the place of 18_1 for
                // E52x30.
                if (rozdzielczosc == 300)
                   {
                        if (small)
                        {
                            length2 = tlum_small[znak] * pix;
                            cc = z300_sf_3_1[znak];
                        }
                        else
                        {
                            length2 = tlum[znak] * pix;
                            if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                                cc = z300_sf_80_1[znak];
                            
                             if (rozmiarEtykiety == 0)
                                cc = z300_sf_50_1[znak];
                        }
                    }
                   

                // Every glyph shares the same top y, y_mm converted to dots. The "\\" in the
                // literal produces a single backslash, so ^FH\ makes backslash the hex escape
                // character for the field. One ^FO/^GFA line is appended per character.
                ZPL = ZPL + "^FO" + xx.ToString() +","+(y_mm * pix).ToString() +"^FH\\^GFA,";
                ZPL += cc;
                ZPL += "\n";
                
                

                // Advances x by the glyph width plus the same gap the width pass used, which keeps
                // the right edge where it was computed. Example: '1' at 112, '2' at 152, '.' at
                // 208, '5' at 232, '0' at 288, and after the loop xx is 344.
                if (small)
                    {
                        xx = xx + length2 + (int)(y_wspol * (decimal)pix);
                    }
                    else
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                            xx = xx + length2 + (int)(y_wspol * (decimal)pix);
                       
                         if (rozmiarEtykiety == 0)
                         {
                             xx = xx + length2 + (int)(y_wspolczynk * (decimal)pix);
                         }
                        
                    }
                
            }

           

            // After the loop, xx sits one gap past the last glyph. Small prices move a further 0.5
            // mm right. Other prices step back 1 mm, which for the zero size puts the extra bitmap
            // right at the end of the last digit (344 - 8 = 336 in the example).
            if (small)
                {
                    xx = xx + (int)(y_wspol*pix);
                }
                else
                {
                    xx =xx- (int)(y_wspolczynk*pix);
                }


            // Only 200 and 300 dpi emit the extra bitmap. At 300 dpi the small one is lowered by 3
            // mm below the digits' top.
            if (small)
                {
                    if (rozdzielczosc == 200)
                    {
                        ZPL = ZPL + "^FO" + xx.ToString() + "," + (y_mm * pix).ToString() + "^FH\\^GFA,";
                        ZPL = ZPL + z200_sf_left_small;
                    }
                    if (rozdzielczosc == 300)
                    {
                        ZPL = ZPL + "^FO" + xx.ToString() + "," + ((y_mm * pix)+ 3 * pix).ToString() + "^FH\\^GFA,";
                        ZPL = ZPL + z300_sf_left_small;
                    }
                    ZPL += "\n";
                    
                }
                else
                {
                    // For normal-size prices the extra bitmap is dropped about 10.5 mm (200 dpi)
                    // or 9.5 mm (300 dpi) below y_mm.
                    if (rozdzielczosc == 200)
                    {
                        if (rozmiarEtykiety == enumRozmiarEtykiety.E52x30)
                        {
                            // At 200 dpi with E52x30, y_mm is reset here, after the digits were
                            // placed. The extra bitmap therefore lands at a fixed 10.5 mm from the
                            // label top, 84 dots, regardless of the y passed in.
                            y_mm = 0;
                        }

                        // The sum is a double and the cast truncates it. Example with y_mm 5 at
                        // 200 dpi: 40 + 84 = 124 dots.
                        ZPL = ZPL + "^FO" + xx.ToString() + "," + (((int)(y_mm * pix + 10.5 * pix))).ToString() + "^FH\\^GFA,";
                        ZPL += z200_sf_left;
                    }
                    if (rozdzielczosc == 300)
                    {
                        // At 300 dpi y_mm is not reset. Example with y_mm 5: 60 + 114 = 174 dots.
                        ZPL = ZPL + "^FO" + xx.ToString() + "," + (((int)(y_mm * pix + 9.5 * pix))).ToString() + "^FH\\^GFA,";
                        ZPL += z300_sf_left;
                    }
                    ZPL += "\n";

                }

            
           // The result is a sequence of newline-separated ^FO/^GFA fields with no ^XA/^XZ
           // wrapper, so the caller has to embed it in a complete label format.
           return ZPL;
           
                



         }//cena old
    }
}
