namespace Pellavan.ApplicationBadge
{
    /// <summary>
    /// バッジの作成・取得
    /// </summary>
    public class BadgeManager
    {
        /// <summary>バッジ変更インスタンス</summary>
        static IBadgeUpdater badgeUpdater;
        /// <summary>
        /// 初期化
        /// </summary>
        public static void Initialize(IBadgeUpdater updater) =>
            badgeUpdater = updater;

        /// <summary>
        /// バッジ生成
        /// </summary>
        public static void SetBadge(int num) =>
            badgeUpdater.SetBadge(num);

        /// <summary>
        /// バッジ取得
        /// </summary>
        public static int GetBadge() => badgeUpdater.GetBadge();

        /// <summary>
        /// バッジを消す
        /// </summary>
        public static void ResetBadge() => badgeUpdater.SetBadge(0);
    }
}
