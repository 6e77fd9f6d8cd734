/// <summary>
/// Enumerates file kinds by extension over a ulong, with none as 0. A leading underscore marks an
/// extension that starts with a digit, since C# identifiers cannot. Many members carry a StringList
/// attribute, most with a single empty entry. A few list two media type strings instead, namely the
/// midi, zip, gzip, xml and json members, and members such as mkv or exe have no list attached. The
/// ulong backing lets values go past 32 bits, as config and sqlite do.
/// </summary>
public enum FileType : ulong
{
    none = 0ul,
    [StringList("")]
    avi = 6387305ul,
    mkv = 7170934ul,
    [StringList("")]
    mp4 = 7172148ul,
    [StringList("")]
    mov = 7171958ul,
    [StringList("")]
    m4v = 7156854ul,
    [StringList("")]
    mpg = 7172199ul,
    [StringList("")]
    mpeg = 1836082535ul,
    flv = 6712438ul,
    wmv = 7826806ul,
    [StringList("")]
    ogm = 7300973ul,
    _3gp = 3368816ul,
    [StringList("")]
    webm = 2003133037ul,
    [StringList("")]
    opus = 1869641075ul,
    rm = 29293ul,
    ts = 29811ul,
    [StringList("")]
    mp3 = 7172147ul,
    [StringList("")]
    wav = 7823734ul,
    [StringList("")]
    ogg = 7300967ul,
    [StringList("")]
    oga = 7300961ul,
    [StringList("")]
    ogv = 7300982ul,
    m4a = 7156833ul,
    [StringList(new string[] { "audio/midi", "audio/x-midi" })]
    mid = 7170404ul,
    wma = 7826785ul,
    bin = 6449518ul,
    bak = 6447467ul,
    tmp = 7630192ul,
    dup = 6583664ul,
    old = 7302244ul,
    ori = 7303785ul,
    ocr = 7299954ul,
    [StringList(new string[] { "application/zip", "application/x-zip-compressed" })]
    zip = 8022384ul,
    [StringList(new string[] { "application/gzip", "application/x-gzip" })]
    gz = 26490ul,
    [StringList("")]
    _7z = 14202ul,
    [StringList("")]
    rar = 7496050ul,
    [StringList("")]
    tar = 7627122ul,
    pak = 7364971ul,
    apk = 6385771ul,
    msi = 7172969ul,
    [StringList(new string[] { "text/xml", "application/xml" })]
    xml = 7892332ul,
    xsd = 7893860ul,
    xslt = 2020830324ul,
    [StringList(new string[] { "text/json", "application/json" })]
    json = 1785950062ul,
    [StringList("")]
    css = 6517619ul,
    [StringList("")]
    txt = 7633012ul,
    [StringList("")]
    csv = 6517622ul,
    log = 7106407ul,
    [StringList("")]
    vcf = 7758694ul,
    yaml = 2036428140ul,
    eml = 6647148ul,
    mbox = 1835167608ul,
    md = 28004ul,
    [StringList("")]
    htm = 6845549ul,
    [StringList("")]
    html = 1752460652ul,
    mht = 7170164ul,
    mhtml = 469903895916ul,
    [StringList("")]
    xhtml = 517148536172ul,
    exe = 6649957ul,
    dll = 6581356ul,
    sys = 7567731ul,
    com = 6516589ul,
    bat = 6447476ul,
    vbs = 7758451ul,
    cmd = 6516068ul,
    ps1 = 7369521ul,
    psc1 = 1886610225ul,
    psd1 = 1886610481ul,
    psm1 = 1886612785ul,
    [StringList("")]
    jpg = 6975591ul,
    [StringList("")]
    jpeg = 1785750887ul,
    [StringList("")]
    jfif = 1785096550ul,
    [StringList("")]
    webp = 2003133040ul,
    [StringList("")]
    heif = 1751476582ul,
    [StringList("")]
    heic = 1751476579ul,
    [StringList("")]
    png = 7368295ul,
    [StringList("")]
    gif = 6777190ul,
    [StringList("")]
    bmp = 6450544ul,
    [StringList("")]
    tif = 7629158ul,
    [StringList("")]
    tiff = 1953064550ul,
    [StringList("")]
    tga = 7628641ul,
    [StringList("")]
    dds = 6579315ul,
    [StringList("")]
    dcm = 6579053ul,
    [StringList("")]
    svg = 7566951ul,
    [StringList("")]
    cut = 6518132ul,
    [StringList("")]
    exr = 6649970ul,
    [StringList("")]
    g3 = 26419ul,
    hdr = 6841458ul,
    [StringList("")]
    iff = 6907494ul,
    [StringList("")]
    j2k = 6959723ul,
    [StringList("")]
    jng = 6975079ul,
    [StringList("")]
    jp2 = 6975538ul,
    [StringList("")]
    jxr = 6977650ul,
    [StringList("")]
    koa = 7040865ul,
    [StringList("")]
    mng = 7171687ul,
    [StringList("")]
    pic = 7367011ul,
    [StringList("")]
    pcd = 7365476ul,
    [StringList("")]
    pcx = 7365496ul,
    [StringList("")]
    pfm = 7366253ul,
    [StringList("")]
    pnm = 7368301ul,
    [StringList("")]
    psd = 7369572ul,
    [StringList("")]
    ras = 7496051ul,
    [StringList("")]
    sgi = 7563113ul,
    [StringList("")]
    wbmp = 2002939248ul,
    [StringList("")]
    xbm = 7889517ul,
    [StringList("")]
    xpm = 7893101ul,
    raw = 7496055ul,
    [StringList("")]
    avif = 1635150182ul,
    [StringList("")]
    bpg = 6451303ul,
    cin = 6515054ul,
    [StringList("")]
    dpx = 6582392ul,
    [StringList("")]
    djvu = 1684698741ul,
    [StringList("")]
    fits = 1718187123ul,
    vicar = 508574261618ul,
    [StringList("")]
    flif = 1718380902ul,
    [StringList("")]
    jxl = 6977644ul,
    [StringList("")]
    jbig = 1784834407ul,
    [StringList("")]
    ora = 7303777ul,
    qoi = 7434089ul,
    dng = 6581863ul,
    [StringList("")]
    emf = 6647142ul,
    [StringList("")]
    wmf = 7826790ul,
    [StringList("")]
    ico = 6906735ul,
    cur = 6518130ul,
    iso = 6910831ul,
    vhd = 7759972ul,
    vhdx = 1986552952ul,
    [StringList("")]
    pdf = 7365734ul,
    xps = 7893107ul,
    [StringList("")]
    epub = 1701868898ul,
    [StringList("")]
    doc = 6582115ul,
    [StringList("")]
    docx = 1685021560ul,
    docm = 1685021549ul,
    [StringList("")]
    odt = 7300212ul,
    [StringList("")]
    rtf = 7500902ul,
    wpd = 7827556ul,
    wps = 7827571ul,
    [StringList("")]
    ics = 6906739ul,
    [StringList("")]
    ical = 1768120684ul,
    [StringList("")]
    xls = 7892083ul,
    [StringList("")]
    xlsx = 2020373368ul,
    [StringList("")]
    ods = 7300211ul,
    [StringList("")]
    ppt = 7368820ul,
    [StringList("")]
    pptx = 1886418040ul,
    [StringList("")]
    odp = 7300208ul,
    config = 109330244725095ul,
    sqlite = 126930987349093ul,
    db = 25698ul,
    ssl = 7566188ul,
    ovpn = 1870033006ul,
}
