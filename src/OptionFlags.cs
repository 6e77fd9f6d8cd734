/// <summary>
/// Names a set of measurement, test and model options, each stored as a 64-bit unsigned value and
/// labelled for display by the Caption of an attached Border attribute. Apart from Caption, every
/// Border argument is the same on every member, so the Caption, read from the field by reflection,
/// is the only text that tells two options apart.
/// </summary>
public enum OptionFlags : ulong
{
    /// <summary>
    /// Each Border passes the same empty strings, a zero-width space character and ByteKind.None.
    /// The captions in this group name pitch and roll angles and a disc.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Principal Axes Pitch Angle")]
    Option01 = 562945658716160ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Torso Pitch Angle")]
    Option02 = 4295032833ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Torso Roll Angle")]
    Option03 = 4295098370ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rod-Priority Vector 2,3 Disc")]
    Option04 = 4295163907ul,

    /// <summary>
    /// The captions in this group name means over pairs of coordinate axes, plus one cant entry.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Mean  (z,x)")]
    Option05 = 8590000132ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Mean  (z,y)")]
    Option06 = 8590065669ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Mean (x,y)" )]
    Option07 = 8590131206ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Lagrangian Cant"       )]
    Option08 = 257698104081ul,


    /// <summary>
    /// None of these values is a single power of two. OR-ing two members therefore mixes their bits
    /// and does not yield a value that names both options one by one.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational Relative Mean")]
    Option09 = 17180000786ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Relative Mean")]
    Option10 = 68719608339ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational Relative Exponential")]
    Option11 = 34359869972ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Relative Exponential")]
    Option12 = 17180066069ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational Relative Geometric")]
    Option13 = 68719673622ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Relative Geometric")]
    Option14 = 34359935255ul,


    /// <summary>
    /// The captions in this group pair translational and rotational linear motion in actual,
    /// reduced, unreduced and excess forms.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational Linear Motion Actual")]
    Option15 = 137439084568ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Linear Motion Actual")]
    Option16 = 137439150105ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational-Rotational Linear Motion Reduced")]
    Option17 = 4123168669985ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Linear Motion Reduced")]
    Option18 = 274878038050ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational-Rotational Linear Motion Unreduced")]
    Option19 = 274878103587ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Linear Motion Unreduced")]
    Option20 = 549755945508ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Translational-Rotational Linear Motion Excess")]
    Option21 = 549756011301ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Rotational Linear Motion Excess")]
    Option22 = 1099511758886ul,


    /// <summary>
    /// The captions in this group name curvilinear motion totals and vibration amplitudes.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Total Non-Principal")]
    Option23 = 1099511824423ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Total Translational-Rotational Translational")]
    Option24 = 2199023387176ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Total Translational-Rotational Rotational")]
    Option25 = 2199023452969ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Vibration Amplitude Vapour-Liquid (Y,X)")]
    Option26 = 281474976776241ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Vibration Amplitude 98306 Experimental")]
    Option27 = 422212465066290ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Vibration Amplitude 98305 Experimental")]
    Option28 = 281474976907315ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Vibration Amplitude Gate Angle AVL")]
    Option29 = 140737488420916ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Curvilinear Motion Vibration Amplitude Other")]
    Option30 = 140737488486453ul,


    /// <summary>
    /// The captions in this group are the names of well-known statistical tests: Pearson,
    /// Kolmogorov-Smirnov, Cramer-von Mises and chi-squared independence.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Pearson")]
    Option31 = 4398046576694ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Kolmogorov-Smirnov")]
    Option32 = 4398046642231ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Cramer-Von Mises")]
    Option33 = 4398046707768ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Chi-Squared Independence V^2 Test")]
    Option34 = 131941395398977ul,


    /// <summary>
    /// The captions in this group name reduced Hadley models, Earth density variants and
    /// gravitational tensors.
    /// </summary>
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Reduced Hadley Earth Model")]
    Option35 = 8796093153346ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Reduced Hadley Pluto Model")]
    Option36 = 8796093218883ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Earth Density Exponential")]
    Option37 = 70368744308804ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Earth Density Actual")]
    Option38 = 70368744374341ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Earth Density Exponential AVL")]
    Option39 = 35184372219974ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Earth Density Actual AVL")]
    Option40 = 35184372285511ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Gravitational Potential 14-dimensional Tensor")]
    Option41 = 17592186175560ul,
    [Border("", "", "", '\u200B', "", "", "", ByteKind.None, Caption = "Gravitational Force Tensor")]
    Option42 = 17592186241097ul,
    /// <summary>
    /// Percent is zero, so it is the default value of any OptionFlags field that was never set.
    /// Enum.GetValues lists it first, and HasFlag(Percent) returns true for every value. It has no
    /// Border attribute, so reading a Caption from it finds nothing.
    /// </summary>
    Percent = 0ul,
}
