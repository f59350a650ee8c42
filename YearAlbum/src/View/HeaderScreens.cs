/*
 * Declares one empty header type for each screen ID, each inheriting HeaderScreenBase unchanged,
 * so that creating a header by name finds a type for every ID listed here. A screen ID missing
 * from this list has no header type under that name. The list also holds IDs with no footer
 * counterpart, such as 0303, 0312 and 0701.
 */
namespace YearAlbum.View
{
    // MainForm.CreateServiceScreen は画面ごとに HeaderScreen<画面ID> を名前で生成する。
    // YearAlbum はヘッダ領域を表示しないため、どの画面も HeaderScreenBase のままでよい。

    public class HeaderScreen0112 : HeaderScreenBase { }
    public class HeaderScreen0113 : HeaderScreenBase { }
    public class HeaderScreen0114 : HeaderScreenBase { }
    public class HeaderScreen0141 : HeaderScreenBase { }
    public class HeaderScreen0301 : HeaderScreenBase { }
    public class HeaderScreen0303 : HeaderScreenBase { }
    public class HeaderScreen0312 : HeaderScreenBase { }
    public class HeaderScreen0320 : HeaderScreenBase { }
    public class HeaderScreen0401 : HeaderScreenBase { }
    public class HeaderScreen0501 : HeaderScreenBase { }
    public class HeaderScreen0601 : HeaderScreenBase { }
    public class HeaderScreen0701 : HeaderScreenBase { }
    public class HeaderScreen0704 : HeaderScreenBase { }
    public class HeaderScreen0705 : HeaderScreenBase { }
    public class HeaderScreen0801 : HeaderScreenBase { }
    public class HeaderScreen0807 : HeaderScreenBase { }
    public class HeaderScreen0808 : HeaderScreenBase { }
    public class HeaderScreen0901 : HeaderScreenBase { }
    public class HeaderScreen0902 : HeaderScreenBase { }
    public class HeaderScreen0903 : HeaderScreenBase { }
    public class HeaderScreen1001 : HeaderScreenBase { }
    public class HeaderScreen1215 : HeaderScreenBase { }
}
