using ServiceApp.Common.Exception;

namespace ServiceApp.Common.Helper
{
    /// <summary>
    /// SKKについてのエラー
    /// </summary>
    internal enum SKK_ERR{
        // 正常終了
        AIP_NOERR = 0,
        //書式変換参照元解像度取りだしエラー
        SKK_READ_EXIF_READ = 20003,
        //同時開催画像選択条件による枚数選択時にすべての選択でイベント数オーバー
        AIPIO_ERR_MANY_EVENTS = 0x5add,
        //同時開催画像選択条件による枚数選択時に未選択枚数を満たせない選択
        AIPIO_ERR_FEW_IMAGES = 0x5ade,
        //同時開催画像選択条件による枚数選択時に選択矛盾による未選択枚数
        AIPIO_ERR_FEW_IMAGES_SELECTION_CONDITION = 0x5ae4
    }
}
