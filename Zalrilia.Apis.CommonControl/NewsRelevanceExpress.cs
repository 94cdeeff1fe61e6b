/*
 * Builds news page addresses against one of two roots held in ApplicationParamater. Type 1 uses
 * NewsAddressRoot and appends the user group code from PremissionHelper, while any other type uses
 * InformationRoot. The short overloads forward to fuller ones with default arguments. Each method
 * returns null when the root it needs is null. Codes and ids are concatenated into the query
 * string as given.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    public static class NewsRelevanceExpress
    {
        /// <summary>
        /// 获取
        /// </summary>
        public static Uri GetKindNews(string code)
        {
            // Forwards with type 0, which takes the InformationRoot branch.
            return GetKindNews(0, code);
        }

        /// <summary>
        /// 获取
        /// </summary>
        public static Uri GetKindNews(int type, string code)
        {
            if (type == 1)
            {
                if (ApplicationParamater.NewsAddressRoot == null)
                    return null;

                return new Uri(ApplicationParamater.NewsAddressRoot, "MoreListNews.aspx?s=2&reqCode=" + code + "&userGroup=" + PremissionHelper.UserGroupCode);
            }


            if (ApplicationParamater.InformationRoot == null)
                return null;

            return new Uri(ApplicationParamater.InformationRoot, "ForClient/MoreListNews.aspx?reqCode=" + code);
        }

        /// <summary>
        /// 获取
        /// </summary>
        public static Uri GetMoreNews(int type)
        {
            if (type == 1)
            {
                if (ApplicationParamater.NewsAddressRoot == null)
                    return null;

                return new Uri(ApplicationParamater.NewsAddressRoot, "default.aspx?userGroup=" + PremissionHelper.UserGroupCode);
            }

            return GetMoreNews(null, -1);
        }

        /// <summary>
        /// 获取更多资讯
        /// </summary>
        public static Uri GetMoreNews(GoodsBase goods, int type)
        {
            if (goods == null)
                return null;

            if (ApplicationParamater.InformationRoot == null)
                return null;

            // Type -1 leaves out the webType parameter, and any other value is appended, so type 2
            // ends the query with webType=2.
            if (type == -1)
                return new Uri(ApplicationParamater.InformationRoot, "ForClient/MoreListNews.aspx?TradeCode=" + goods.GoodsCode + "&exchange=" + goods.ExchangeCode);

            return new Uri(ApplicationParamater.InformationRoot, "ForClient/MoreListNews.aspx?TradeCode=" + goods.GoodsCode + "&exchange=" + goods.ExchangeCode + "&webType=" + type);
        }

        /// <summary>
        /// 根据新闻ID 获取新闻URL
        /// </summary>
        public static Uri GetNewsUrlById(int id)
        {
            // The null literal picks the GoodsBase overload, which gives type 0 and no goods.
            return GetNewsUrlById(null, id);
        }

        /// <summary>
        /// 根据新闻ID 获取新闻URL
        /// </summary>
        public static Uri GetNewsUrlById(int type, int id)
        {
            return GetNewsUrlById(type, null, id);
        }

        /// <summary>
        /// 根据新闻ID 获取新闻URL
        /// </summary>
        public static Uri GetNewsUrlById(GoodsBase goods, int id)
        {
            // Type 0 selects the InformationRoot branch of the full overload.
            return GetNewsUrlById(0,goods, id);
        }

        /// <summary>
        /// 根据新闻ID 获取新闻URL
        /// </summary>
        public static Uri GetNewsUrlById(int type, GoodsBase goods, int id)
        {
            // Starts as null. An ArgumentException thrown while building the Uri is caught below
            // and leaves it null, so callers see null instead of an exception.
            Uri uri = null;
            try
            {
                if (type == 1)
                {
                    if (ApplicationParamater.NewsAddressRoot == null)
                        return null;

                    uri = new Uri(ApplicationParamater.NewsAddressRoot, "TitleCont.aspx?ID=" + id + "&s=2&userGroup=" + PremissionHelper.UserGroupCode);
                }
                else
                {
                    if (ApplicationParamater.InformationRoot == null)
                        return null;

                    // With goods, the exchange and trade codes are added; for example, type 3 and
                    // id 42 with no goods give only Type=3 and ID=42.
                    if (goods != null)
                        uri = new Uri(ApplicationParamater.InformationRoot, "ForClient/TitleCont.aspx?Type=" + type + "&ID=" + id + "&Exchange=" + goods.ExchangeCode + "&TradeCode=" + goods.GoodsCode);
                    else
                        uri = new Uri(ApplicationParamater.InformationRoot, "ForClient/TitleCont.aspx?Type=" + type + "&ID=" + id);
                }
            }
            catch (ArgumentException)
            {
                
            }
            
            return uri;
        }
    }
}
