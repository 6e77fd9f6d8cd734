/// <summary>
///   Clasa de resurse fo&#351;t&#259; de tip constructor etc.
/// </summary>
// Clas&#259; generat&#259; de StronglyTypedResourceBuilder
// de clas&#259; de c&#265;tre un instrument cum ar fi ResGen sau Visual Studio.
// Pentru a ad&#259;uga sau a &#351;terge un membru, edita&#355;i fi&#351;ierul .ResX, apoi reexecuta&#355;i ResGen
// cu op&#355;iunea /str sau reconstrui&#355;i proiectul VS.
internal class ImageResources2 {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal ImageResources2() {
    }
    
    /// <summary>
    ///   Returneaz&#259; instan&#355;a ResourceManager stocat&#259; &#238;n cache utilizat&#259; de aceast&#259; clas&#259;.
    /// </summary>
    internal static global::System.Resources.ResourceManager Manager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaraRa.io", typeof(ImageResources2).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    /// <summary>
    ///   Suprascrie proprietatea CurrentUICulture pentru thread-ul curent.
    ///   a resursei, utiliz&#226;nd aceast&#259; clas&#259; de resurse fo&#351;t&#259; de tip constructor etc..
    /// </summary>
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image01 {
        get {
            object obj = Manager.GetObject("add16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image02 {
        get {
            object obj = Manager.GetObject("alpha16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image03 {
        get {
            object obj = Manager.GetObject("alpha32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image04 {
        get {
            object obj = Manager.GetObject("backward24x24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image05 {
        get {
            object obj = Manager.GetObject("bio16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image06 {
        get {
            object obj = Manager.GetObject("bio32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image07 {
        get {
            object obj = Manager.GetObject("book16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image08 {
        get {
            object obj = Manager.GetObject("book32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image09 {
        get {
            object obj = Manager.GetObject("books16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image10 {
        get {
            object obj = Manager.GetObject("books32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image11 {
        get {
            object obj = Manager.GetObject("business", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image12 {
        get {
            object obj = Manager.GetObject("businessperson", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image13 {
        get {
            object obj = Manager.GetObject("businessStaff16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image14 {
        get {
            object obj = Manager.GetObject("businessStaff32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image15 {
        get {
            object obj = Manager.GetObject("categ16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image16 {
        get {
            object obj = Manager.GetObject("chain16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image17 {
        get {
            object obj = Manager.GetObject("check16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image18 {
        get {
            object obj = Manager.GetObject("check32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image19 {
        get {
            object obj = Manager.GetObject("clear16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image20 {
        get {
            object obj = Manager.GetObject("clear32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image21 {
        get {
            object obj = Manager.GetObject("close16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image22 {
        get {
            object obj = Manager.GetObject("close32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image23 {
        get {
            object obj = Manager.GetObject("conf16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image24 {
        get {
            object obj = Manager.GetObject("dir16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image25 {
        get {
            object obj = Manager.GetObject("dir32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image26 {
        get {
            object obj = Manager.GetObject("down16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image27 {
        get {
            object obj = Manager.GetObject("down32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image28 {
        get {
            object obj = Manager.GetObject("edit16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image29 {
        get {
            object obj = Manager.GetObject("edit32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image30 {
        get {
            object obj = Manager.GetObject("error24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image31 {
        get {
            object obj = Manager.GetObject("error32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image32 {
        get {
            object obj = Manager.GetObject("file16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image33 {
        get {
            object obj = Manager.GetObject("file_24x24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image34 {
        get {
            object obj = Manager.GetObject("file16_days", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image35 {
        get {
            object obj = Manager.GetObject("file16_jewl", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image36 {
        get {
            object obj = Manager.GetObject("file16_numd", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image37 {
        get {
            object obj = Manager.GetObject("file16_numl", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image38 {
        get {
            object obj = Manager.GetObject("file16_num_border", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image39 {
        get {
            object obj = Manager.GetObject("filesbg24x24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image40 {
        get {
            object obj = Manager.GetObject("fileselect16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image41 {
        get {
            object obj = Manager.GetObject("flag24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image42 {
        get {
            object obj = Manager.GetObject("g_data48x48", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image43 {
        get {
            object obj = Manager.GetObject("gears16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image44 {
        get {
            object obj = Manager.GetObject("gears32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image45 {
        get {
            object obj = Manager.GetObject("gem32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image46 {
        get {
            object obj = Manager.GetObject("help16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image47 {
        get {
            object obj = Manager.GetObject("help32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image48 {
        get {
            object obj = Manager.GetObject("id16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image49 {
        get {
            object obj = Manager.GetObject("id32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image50 {
        get {
            object obj = Manager.GetObject("image32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image51 {
        get {
            object obj = Manager.GetObject("info24", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image52 {
        get {
            object obj = Manager.GetObject("info32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image53 {
        get {
            object obj = Manager.GetObject("key32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image54 {
        get {
            object obj = Manager.GetObject("keyboard16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image55 {
        get {
            object obj = Manager.GetObject("keyboard32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image56 {
        get {
            object obj = Manager.GetObject("keypad16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image57 {
        get {
            object obj = Manager.GetObject("keypad32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image58 {
        get {
            object obj = Manager.GetObject("keyy32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image59 {
        get {
            object obj = Manager.GetObject("layout16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image60 {
        get {
            object obj = Manager.GetObject("layout32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image61 {
        get {
            object obj = Manager.GetObject("loadroot16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image62 {
        get {
            object obj = Manager.GetObject("lock16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image63 {
        get {
            object obj = Manager.GetObject("lock32", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    /// <summary>
    ///   Caut&#259; o resurs&#259; localizat&#259; de tipul System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap Image64 {
        get {
            object obj = Manager.GetObject("newfile16", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
