using ServiceApplication.SchemaClasses.Compose;

namespace ServiceApplication.Layout
{
    /// <summary>レイアウトに対するインターフェースです。
    ///   Layout Creator の 「LayoutType」列挙型に対応するクラスのインターフェースです。
    /// </summary>
    internal interface ILayout
    {
        /// <summary>レイアウトを作成する。
        /// </summary>
        /// <param name="bookInformation"></param>
        void Create(BookInformation bookInformation);
    }
}
