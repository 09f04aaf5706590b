-- The tables the library reads and the CommonService stand-in writes, for PostgreSQL.

-- Interface settings: one row a platform interface (ID); VAL1 (terminal) and FDBH (store) of '-1'
-- make a row shared by every terminal and store. VAL2 merchant number, VAL3 terminal unique number,
-- VAL4 '1' logs each platform call.
CREATE TABLE IF NOT EXISTS POS_INTERFACE (
    ID        INTEGER NOT NULL,
    NAME      VARCHAR(100),
    APPKEY    VARCHAR(200),
    APPSECRET VARCHAR(200),
    URL       VARCHAR(500),
    VAL1      VARCHAR(100),
    VAL2      VARCHAR(100),
    VAL3      VARCHAR(100),
    VAL4      VARCHAR(100),
    VAL5      VARCHAR(100),
    FDBH      VARCHAR(50)
);

-- Payment records written by CommonProc.SavePayment_o2o; amounts in fen.
CREATE TABLE IF NOT EXISTS POS_O2OPAY (
    GUID           VARCHAR(32) PRIMARY KEY,
    ORDERNO        VARCHAR(100),
    PAYCODE        VARCHAR(50),
    PAYTYPE        VARCHAR(50),
    POSID          VARCHAR(50),
    RECEIPTNO      VARCHAR(50),
    APPTYPE        VARCHAR(50),
    BUYERCODE      VARCHAR(200),
    ACTTOTALFEE    INTEGER,
    TRANSACTIONID  VARCHAR(100),
    OUTTRADENO     VARCHAR(100),
    COUPONFEE      INTEGER,
    COUPONFEE_SHOP INTEGER,
    OUTREFUNDNO    VARCHAR(100),
    PARAM1         VARCHAR(200),
    CREATETIME     TIMESTAMP DEFAULT now()
);

-- Interface log written by CommonUtils.SaveIntetfaceInfo: STATUS -1 before the call, 1 after it.
CREATE TABLE IF NOT EXISTS POS_INTERFACE_LOG (
    ID          SERIAL PRIMARY KEY,
    STOREID     VARCHAR(50),
    ORDERNO     VARCHAR(100),
    INTERFACEID VARCHAR(20),
    NAME        VARCHAR(100),
    REQUEST     TEXT,
    RESPONSE    TEXT,
    ERRCODE     VARCHAR(50),
    ERRMSG      TEXT,
    STATUS      INTEGER,
    OCCURSEQ    VARCHAR(32),
    OCCURTIME   TIMESTAMP DEFAULT now()
);
