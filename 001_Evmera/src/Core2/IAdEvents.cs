using System;
using Evmera.Core;
using UnityEngine;

namespace Evmera.Core2
{
    // Token: 0x0200005A RID: 90
    internal interface IAdEvents
    {
        // Token: 0x06000246 RID: 582
        void AddInitialized(Action p0);

        // Token: 0x06000247 RID: 583
        void RemoveInitialized(Action p0);

        // Token: 0x06000248 RID: 584
        void AddLoaded(Action p0);

        // Token: 0x06000249 RID: 585
        void RemoveLoaded(Action p0);

        // Token: 0x0600024A RID: 586
        void AddClosed(Action p0);

        // Token: 0x0600024B RID: 587
        void RemoveClosed(Action p0);

        // Token: 0x0600024C RID: 588
        void AddClicked(Action p0);

        // Token: 0x0600024D RID: 589
        void RemoveClicked(Action p0);

        // Token: 0x0600024E RID: 590
        void AddShown(Action value);

        // Token: 0x0600024F RID: 591
        void RemoveShown(Action value);

        // Token: 0x06000250 RID: 592
        void AddFailed(Action p0);

        // Token: 0x06000251 RID: 593
        void RemoveFailed(Action p0);

        // Token: 0x06000252 RID: 594
        void AddRewarded(Action p0);

        // Token: 0x06000253 RID: 595
        void RemoveRewarded(Action p0);

        // Token: 0x06000254 RID: 596
        void AddMessageReceived(Action<string> p0);

        // Token: 0x06000255 RID: 597
        void RemoveMessageReceived(Action<string> p0);

        // Token: 0x06000256 RID: 598
        void Update();

        // Token: 0x06000257 RID: 599
        void Reset();

        // Token: 0x06000258 RID: 600
        void OpenUrl(string p0);

        // Token: 0x06000259 RID: 601
        void Show();

        // Token: 0x0600025A RID: 602
        void Scroll(Vector2 p0);

        // Token: 0x0600025B RID: 603
        void Hide();

        // Token: 0x0600025C RID: 604
        void Close();

        // Token: 0x0600025D RID: 605
        void Reload();

        // Token: 0x0600025E RID: 606
        Texture Thumbnail();
    }
}
