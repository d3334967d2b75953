^XA
^PW464
^LL344
^LH0,0
^FO10,8^A0N,22,22^FD_nazwa_towaru_^FS
^FO10,36^A0N,18,18^FD_itm_towaru_^FS
^FO10,60^A0N,20,20^FDCena: _cena_towaru_  Ilosc: _ilosc_towaru_^FS
^FO10,86^A0N,18,18^FD_cena_zakupu_^FS
^FO10,110^A0N,18,18^FD_linia1_^FS
^FO10,134^A0N,18,18^FD_linia2_^FS
^FO10,158^A0N,16,16^FD_data_user_  _licznik_^FS
^FO10,190^BEN,70,Y,N^FD_barcode_^FS
^FO10,190^B8N,70,Y,N^FD_barcode_^FS
^FO10,190^BCN,70,Y,N,N^FD_barcode_^FS
^PQ_ile_etykiet_
^XZ
