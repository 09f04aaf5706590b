-- The POS_INTERFACE row that the example requests use: interface 11, shared by every terminal and
-- store, posting to the payment platform stand-in on loopback with the key it is started with.
DELETE FROM POS_INTERFACE WHERE ID = 11;
INSERT INTO POS_INTERFACE (ID, NAME, APPKEY, APPSECRET, URL, VAL1, VAL2, VAL3, VAL4, VAL5, FDBH)
VALUES (11, 'payment platform', 'example-app', 'example-key', 'http://127.0.0.1:8090/', '-1', 'M1001', 'T0001', '1', '', '-1');
