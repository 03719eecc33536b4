using System;
using System.Windows.Forms;

namespace SELTEVIA.UtilUI.Message
{
    /// <summary>
    /// ShowMsgBoxEventHandler 대리자에 전송할 정보가 들어 있는 클래스
    /// </summary>
    public sealed class MsgBoxEventArgs : EventArgs
    {
        // ShowMsgBoxEventHandler 대리자 및 CMsgBoxHelper 클래스의 Show 관련
        // 메서드들을 통해 얻은 인수를 보관 할 변수들
        private readonly MsgBoxIcon m_icon;
        private readonly IWin32Window m_owner;
        private readonly String m_text;
        private readonly String m_caption;
        private readonly Object m_details;
        private readonly MsgBoxButtons m_buttons;
        private readonly MsgBoxDefaultButton m_defaultButton;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="owner">주인이 될 윈도우</param>
        /// <param name="text">본문</param>
        /// <param name="caption">제목</param>
        /// <param name="buttons">사용할 버튼</param>
        /// <param name="icon">표시할 아이콘</param>
        /// <param name="defaultButton">기본 버튼</param>
        internal MsgBoxEventArgs(IWin32Window owner, String text,
                                 String caption, MsgBoxButtons buttons,
                                 MsgBoxIcon icon, MsgBoxDefaultButton defaultButton)
        {
            m_owner = owner;
            m_text = text;
            m_caption = caption;
            this.m_details = null;
            m_buttons = buttons;
            m_icon = icon;
            m_defaultButton = defaultButton;
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="owner">주인이 될 윈도우</param>
        /// <param name="text">본문</param>
        /// <param name="caption">제목</param>
        /// <param name="details">상세</param>
        /// <param name="buttons">표시할 버튼</param>
        /// <param name="icon">표시할 아이콘</param>
        /// <param name="defaultButton">기본 버튼</param>
        internal MsgBoxEventArgs(IWin32Window owner, String text, String caption, 
                               Object details,
                               MsgBoxButtons buttons, MsgBoxIcon icon,
                               MsgBoxDefaultButton defaultButton)
        {
            m_owner = owner;
            m_text = text;
            m_caption = caption;
            this.m_details = details;
            m_buttons = buttons;
            m_icon = icon;
            m_defaultButton = defaultButton;
        }

        /// <summary>
        /// 아이콘 조사
        /// </summary>
        public MsgBoxIcon Icon
        {
            get { return m_icon; }
        }

        /// <summary>
        /// 주인이 될 윈도우 조사
        /// </summary>
        public IWin32Window Owner
        {
            get { return m_owner; }
        }

        /// <summary>
        /// 본문 조사
        /// </summary>
        public String Text
        {
            get { return m_text; }
        }

        /// <summary>
        /// 제목 조사
        /// </summary>
        public String Caption
        {
            get { return m_caption; }
        }

        /// <summary>
        /// 상세 조사
        /// </summary>
        public Object Details
        {
            get { return m_details; }
        }

        /// <summary>
        /// 사용할 버튼 조사
        /// </summary>
        public MsgBoxButtons Buttons
        {
            get { return m_buttons; }
        }

        /// <summary>
        /// 기본 버튼 조사
        /// </summary>
        public MsgBoxDefaultButton DefaultButton
        {
            get { return m_defaultButton; }
        }
    }
}
