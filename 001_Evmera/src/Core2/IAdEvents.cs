using System;
using Evmera.Core;
using UnityEngine;

namespace Evmera.Core2
{
    // Token: 0x0200005A RID: 90
    internal interface IAdEvents
    {
        // Token: 0x06000246 RID: 582
        void AddInitialized(Action handler);

        // Token: 0x06000247 RID: 583
        void RemoveInitialized(Action handler);

        // Token: 0x06000248 RID: 584
        void AddLoaded(Action handler);

        // Token: 0x06000249 RID: 585
        void RemoveLoaded(Action handler);

        // Token: 0x0600024A RID: 586
        void AddClosed(Action handler);

        // Token: 0x0600024B RID: 587
        void RemoveClosed(Action handler);

        // Token: 0x0600024C RID: 588
        void AddClicked(Action handler);

        // Token: 0x0600024D RID: 589
        void RemoveClicked(Action handler);

        // Token: 0x0600024E RID: 590
        void AddShown(Action value);

        // Token: 0x0600024F RID: 591
        void RemoveShown(Action value);

        // Token: 0x06000250 RID: 592
        void AddFailed(Action handler);

        // Token: 0x06000251 RID: 593
        void RemoveFailed(Action handler);

        // Token: 0x06000252 RID: 594
        void AddRewarded(Action handler);

        // Token: 0x06000253 RID: 595
        void RemoveRewarded(Action handler);

        // Token: 0x06000254 RID: 596
        void AddMessageReceived(Action<string> handler);

        // Token: 0x06000255 RID: 597
        void RemoveMessageReceived(Action<string> handler);

        // Token: 0x06000256 RID: 598
        void Update();

        // Token: 0x06000257 RID: 599
        void Reset();

        // Token: 0x06000258 RID: 600
        void OpenUrl(string url);

        // Token: 0x06000259 RID: 601
        void Show();

        // Token: 0x0600025A RID: 602
        void Scroll(Vector2 delta);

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
